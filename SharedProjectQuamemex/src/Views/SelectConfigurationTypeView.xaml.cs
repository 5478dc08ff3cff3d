/*
 * Builds the network configuration screen: a header with the network image and title, then a
 * scrollable grid. The grid holds the not-connected stack, whose USB and Wi-Fi buttons run the
 * view model's establish commands, and the connected stack, which leads to network search. On
 * forward arrival it runs the post-connection tasks if a device is already connected.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.ViewModels;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SelectConfigurationTypeView : Grid, INavigateToView
	{
		private SelectConfigurationTypeViewModel _viewModel;
		public SelectConfigurationTypeView()
		{
			InitializeComponent();
			// Relies on the XAML setting a SelectConfigurationTypeViewModel as BindingContext;
			// otherwise the cast throws.
			_viewModel = (SelectConfigurationTypeViewModel)BindingContext;
			Grid detailHLStack = ViewHelper.GetDetailHeaderLabelLayout(new Binding { Source = SharedVisualConstants.NetworkImageSource }, SharedStrings.NetwrorkConfiguration, true);
			TopStack.Children.Add(detailHLStack);

			Grid mainGrid = new Grid();

			StackLayout connectionNotDoneStack = WifiEtherStackGenerator.GetDeviceNotConnectedTypeStack(canConfigureUsingWifi: true,
																								usbButtonCommand: _viewModel.EstablishUsbConnectionCommand,
																								wifiButtonCommand: _viewModel.EstablishWifiConnectionCommand);


			StackLayout connectionDoneStack = WifiEtherStackGenerator.GetDeviceConnectedStack(goToWifiSettingsPageCommand: _viewModel.NavigateToFindNetworksCommand);

			// Both stacks are added without a row or column, so they share one cell and are drawn
			// on top of each other, the later one above.
			mainGrid.Children.Add(connectionNotDoneStack);
			mainGrid.Children.Add(connectionDoneStack);

			ScrollView scroll = new ScrollView { Content = mainGrid, VerticalOptions = LayoutOptions.Fill };
			TopStack.Children.Add(scroll);
		}

		public async void OnNavigatedTo(bool isNavigatingBack)
		{
			// Coming back to this view from a later page skips the work, so the tasks run only on
			// forward navigation.
			if (isNavigatingBack)
			{
				return;
			}

			if (_viewModel.CurrentApp.ComProtocolConfig.IsAnyDeviceConnected)
			{
				// The loading indicator is shown before the awaited tasks. Since the method is
				// async void, control returns to the navigation caller at the first await.
				DialogsManager.MyShowLoading(SharedStrings.Working);
				await _viewModel.DoTasksAfterEstablish();
			}
		}

		/// <summary>
		/// Empty bodies satisfy INavigateToView; this view does nothing when re-navigated to or
		/// left.
		/// </summary>
		public void OnNavigatedToTheSame()
		{
		}

		public void OnNavigatedFrom(bool isNavigatingBack)
		{
		}
	}
}
