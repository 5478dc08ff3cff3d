/*
 * Switches the main page between a one-column and a two-column layout depending on its width, and
 * rebuilds the views grid for the navigation item currently shown. MainPageSizeChanged picks the
 * column count. The ColumnCount setter uses Set to check whether the value really changed; if it
 * did, it refreshes the screen, calls ActualiseViews and starts sending pending messages.
 * ActualiseViews clears the grid and places either one full-width view, or a left view, a divider
 * and a right view.
 */
using System;
using Xamarin.Forms;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.Helpers.NavigationHelpers;
using SharedHelpers;
using System.Linq;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.SharedConstants;

namespace SharedProjectQuamemex.Views.Helpers
{
	public class MainPageManager : System.ComponentModel.INotifyPropertyChanged
	{
		private int _columnCount;
		/// <summary>
		/// The cast assumes Application.Current is an AppBase, and it is read once, when the
		/// manager is constructed.
		/// </summary>
		private AppBase _currentApp = (AppBase)Xamarin.Forms.Application.Current;

		public MainPageManager()
		{
		}

		public void ActualiseViews(NavigationItem currentlyShownItem, Action callback = null)
		{
			// The whole rebuild, including the callback, is queued on the UI thread, so this
			// method returns before the grid changes.
			Device.BeginInvokeOnMainThread(() =>
			{
				// A null item leaves the existing views in place and skips the callback.
				if (currentlyShownItem == null)
				{
					return;
				};
				//first remove all views
				_currentApp.MainPageBase.ViewsGrid.Children.Clear();
				// One view spans all three grid columns: column 0 with span 3 covers left, divider
				// and right.
				if (ColumnCount == 1 || currentlyShownItem.OcupiesBothSides)
				{
					//if only one column or it is of a custom view type
					var viewItem = _currentApp.ViesGetter.GetItems().FirstOrDefault(x => x.TypeOfView == currentlyShownItem.TypeOfMainView);
					if (viewItem != null)
					{
						var theView = viewItem.GetTheView.Invoke();
						Grid.SetColumn(theView, 0);
						Grid.SetRowSpan(theView, 1);
						Grid.SetColumnSpan(theView, 3);
						Grid.SetRow(theView, 0);
						try
						{
							_currentApp.MainPageBase.ViewsGrid.Children.Add(theView);
						}
						catch { }
					}
				}
				else if (ColumnCount == 2 && !currentlyShownItem.OcupiesBothSides)
				{
					var rightViewItem = _currentApp.ViesGetter.GetItems().FirstOrDefault(x => x.TypeOfView == currentlyShownItem._rightViewTypeType);
					var leftViewItem = _currentApp.ViesGetter.GetItems().FirstOrDefault(x => x.TypeOfView == currentlyShownItem._leftViewType);
					// If either side has no matching view, the grid stays empty after the clear
					// and the callback is not invoked.
					if (rightViewItem == null || leftViewItem == null)
					{
						return;
					}
					var rightView = rightViewItem.GetTheView();
					var leftView = leftViewItem.GetTheView();
					// Two-column layout: the left view goes in column 0, the divider in column 1
					// and the right view in column 2.
					Grid.SetColumn(rightView, 2);
					Grid.SetRowSpan(rightView, 1);
					Grid.SetColumnSpan(rightView, 1);
					Grid.SetRow(rightView, 0);
					//divider
					var divider = new ContentView()
					{
						BackgroundColor = SharedVisualConstants.BootomNavGrayColorUnselectedColor,
						WidthRequest = SharedVisualConstants.PagesDelimiterWidth,
					};
					Grid.SetColumn(divider, 1);
					Grid.SetColumn(leftView, 0);
					Grid.SetRowSpan(leftView, 1);
					Grid.SetColumnSpan(leftView, 1);
					Grid.SetRow(leftView, 0);
					_currentApp.MainPageBase.ViewsGrid.Children.Add(rightView);
					_currentApp.MainPageBase.ViewsGrid.Children.Add(divider);
					_currentApp.MainPageBase.ViewsGrid.Children.Add(leftView);
				}
				if (callback != null)
				{
					callback();
				}
			});
		}

		public int ColumnCount
		{
			get { return _columnCount; }
			set
			{
				// Set returns true only for a different value, so repeated size events within the
				// same width class do not rebuild anything. Without a NavigationManager, only the
				// field and the event change.
				if (Set(ref _columnCount, value, nameof(ColumnCount)))
				{
					if (_currentApp.NavigationManager != null)
					{
						_currentApp.ActualiseScreen();
						ActualiseViews(_currentApp.NavigationManager.CurrentlyShownItem);
						//if updated resending of the updated values onto the remote server
						SendMessagesWhenChanged();
					}
				}
			}
		}

		async void SendMessagesWhenChanged()
		{
			// Because this is async void, the setter does not wait for the sending to finish.
			await DataSenders.MessagesWaitingToBeSendManager.GetInstance().SendTheMessages();
		}

		public void MainPageSizeChanged(double height, double width)
		{
			// Heights of zero or less are ignored, and ColumnCount keeps its previous value.
			if (height <= 0)
			{
				//probably during initialisation
				return;
			}
			// A width exactly equal to ViewsSideBySideEdge gives one column; only a strictly
			// greater width gives two.
			if (width > SharedVisualConstants.ViewsSideBySideEdge)
			{
				ColumnCount = 2;
			}
			else
			{
				ColumnCount = 1;
			}
		}

		public void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Set the first field to the value and raise the event if needed.
		/// The method returns false if the name is not provided.
		/// </summary>
		/// <returns>The set.</returns>
		/// <param name="storage">Storage.</param>
		/// <param name="value">Value.</param>
		/// <param name="propertyName">Property name.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public bool Set<T>(ref T storage, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			if (propertyName == null)
				return false;
			// object.Equals also handles null storage. Equal values leave storage untouched and
			// raise no event.
			if (object.Equals(storage, (T)value))
				return false;
			storage = value;
			RaisePropertyChanged(propertyName);
			return true;
		}
	}
}
