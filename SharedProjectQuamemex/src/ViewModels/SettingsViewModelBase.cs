/*
 * Tracks the selected settings entry as the main page's column count changes. In single-column
 * layout the selection is forced to -1, and the last real index is kept in PreviousIndex. It is
 * restored when the layout returns to more columns. The constructor subscribes to the layout
 * manager's changes for this.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Models;
using Newtonsoft.Json;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Services;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using SharedProjectQuamemex.Pages;

namespace SharedProjectQuamemex.ViewModels
{
	public class SettingsViewModelBase : ViewModelBaseForSharedProject
	{
		/// <summary>
		/// Holds the last index other than -1 that was assigned.
		/// </summary>
		public int PreviousIndex;
		int _selectedSettingsIndex;


		protected void ProcessItemClick(int index)
		{
			SelectedSettingsIndex = index;
		}

		public SettingsViewModelBase()
		{
			// Reacts only to ColumnCount changes: one column clears the selection, and any other
			// count restores PreviousIndex.
			CurrentApp.MainPageBase.MainPageManager.PropertyChanged += (sender, args) =>
			{
				if (args.PropertyName == nameof(CurrentApp.MainPageBase.MainPageManager.ColumnCount))
				{
					if (CurrentApp.MainPageBase.MainPageManager.ColumnCount == 1)
					{
						SelectedSettingsIndex = -1;
					}
					else
					{
						SelectedSettingsIndex = PreviousIndex;
					}
				}
			};
		}

		public int SelectedSettingsIndex
		{
			get { return _selectedSettingsIndex; }
			set
			{
				// For example, setting 2 in a one-column layout stores PreviousIndex = 2 but the
				// property becomes -1; switching to two columns then restores 2.
				if (value != -1)
				{
					PreviousIndex = value;
				}
				if (CurrentApp.MainPageBase.MainPageManager.ColumnCount == 1)
				{
					value = -1;
				}
				Set(ref _selectedSettingsIndex, value);
			}
		}
	}
}
