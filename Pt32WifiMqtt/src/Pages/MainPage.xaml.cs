/*
 * Code-behind for the main page: hands the base page its toast, view, dialog and loading
 * containers, and sizes the login area once the database is ready. On each size change it waits
 * for the database, caps the desired login size and adds the alternative top bar on the first pass
 * only. The back command navigates back and then reruns that sizing.
 */
using System;
using System.Threading.Tasks;
using Pt32WifiMqtt.ViewModels;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.Views.PartViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Pt32WifiMqtt.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MainPage : MainPageBase
	{
		private readonly MainPageViewModel _viewModel;
		private Command _backClickedCommand;

		public override StackLayout ToastStack => ToastStackXaml;

		public override Grid ViewsGrid => GridForViews;

		public MainPage()
		{
			InitializeComponent();
			// Relies on the XAML setting a MainPageViewModel as the binding context; any other
			// type makes this cast throw.
			_viewModel = (MainPageViewModel)BindingContext;
			if (Device.RuntimePlatform == Device.UWP)
			{
				loadingActivityIndicator.WidthRequest = 150.0d;
			}
		}

		private async void OnSizeChanged(object sender, EventArgs e)
		{
			// Skips layout passes that happen before the page has a real height.
			if (this.Height <= 0.0d)
			{
				return;
			}

			// Polls every 100 ms with no timeout, so sizing waits as long as the database stays
			// unready.
			while (!_viewModel.CurrentApp.IsDbReady)
			{
				await Task.Delay(100);
			}

			_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.DesiredLoginHeight = Math.Min(800.0d, this.Height);
			_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.DesiredLoginWidth = Math.Min(400.0d, this.Width);
			if (!WasLoaded)
			{
				ViewHelper.AddElementToGrid(new AlternativeTopStack(), MainGrid, 1, 0);
				WasLoaded = true;
			}
		}

		public override Command BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command(() =>
																													 {
																														 _viewModel.CurrentApp.NavigationManager.GoBack(true);
																														 OnSizeChanged(this, null);
																													 },
																												() => true));

		public override void AddTopGrid(View topGrid)
		{
			MainGrid.Children.Add(topGrid);
		}

		public override void MakeLoadingsGridVisible()
		{
			LoadingGridXaml.IsVisible = true;
		}

		public override void MakeLoadingsGridInVisible()
		{
			LoadingGridXaml.IsVisible = false;
		}

		public override Grid GetDialogsGrid()
		{
			return DialogsGridXaml;
		}
	}
}
