/*
 * Builds a scrollable list of found networks and a manual-SSID button inside TopGrid, and keeps
 * that list in step with the view model. FoundNetworks change notifications reach the generated
 * stack through the Handler delegate. Arriving forward with a device connected refreshes the list,
 * and leaving backward disconnects.
 */
using System;
using System.Collections.Generic;
using Plugin.Connectivity;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.ViewModels;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Models;
using Application = Xamarin.Forms.Application;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators;
using SharedStrings = SharedProjectQuamemex.WiFiEtherConfiguration.Data.WiFiEtherStrings;
using ComProtconfig = SharedProjectQuamemex.Data.ComProtocolConfig;

namespace SharedProjectQuamemex.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FindNetworksView : Grid, INavigateToView
    {
		/// <summary>
		/// Carries each new FoundNetworks list. It stays null until something is attached, which is
		/// why the invoke below is null-conditional.
		/// </summary>
		private event EventHandler<List<WifiEtherModel>> Handler;

        private readonly FindNetworksViewModel _viewModel;

		public FindNetworksView ()
		{
			InitializeComponent ();
            // The XAML must set BindingContext to a FindNetworksViewModel; any other type throws
            // InvalidCastException, and null fails on the next line.
            _viewModel = (FindNetworksViewModel) BindingContext;
            _viewModel.PropertyChanged += WifiEtherPropertyChaged;
            // Handler is passed by ref, so the generator can change this view's own delegate
            // field. Each network's colour binds to SelectedNetwork, with that network as the
            // converter parameter, giving blue for true and grey for false.
            var wifiEtherSsidList =
				WifiEtherStackGenerator.GetAvaiableNetworksStack(_viewModel.ActualiseNetworkListCommand,
					ref Handler, _viewModel.NetworkSelectedCommand,
					selectedNetwork => new Binding
					{
						Source = _viewModel,
						Path = "SelectedNetwork",
						Converter = new ParamEqualsToObjectConverter<Color>
						{
							TrueObject = SharedVisualConstants.BlueColor,
							FalseObject = SharedVisualConstants.GreyColorElementsAndUnselected,
						},
						ConverterParameter = selectedNetwork,
					});
            var scrollView = new ScrollView()
            {
                Content = wifiEtherSsidList,
                BackgroundColor = SharedVisualConstants.PageBackgroundColor,
            };

            var manualSsidButton = new WrapButton
            {
                HorizontalOptions = LayoutOptions.Start,
				Text = SharedStrings.NetworkNotOnTheList,
                Command = _viewModel.SetSsidManuallyCommand,
                Style = SharedVisualConstants.ButtonStyle,
            };

            var stack = new StackLayout();
			stack.Children.Add(scrollView);
			stack.Children.Add(manualSsidButton);

			stack.AddElementToGrid(TopGrid, 0, 0);
		}

		private void WifiEtherPropertyChaged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Every other property change is ignored.
			if (!string.Equals(e.PropertyName, "FoundNetworks"))
			{
				return;
			}

			Handler?.Invoke(this, _viewModel.FoundNetworks);
		}



		public void OnNavigatedTo(bool isNavigatingBack)
		{
			// Coming back keeps the current list. The refresh runs only on forward arrival with a
			// connected device.
			if (!isNavigatingBack)
			{
                if (ComProtconfig.Instance.IsAnyDeviceConnected)
                {
		            _viewModel.ActualiseNetworkListCommand.Execute(null);
                }
            }
		}

		public void OnNavigatedToTheSame()
		{
		}

		/// <summary>
		/// Because the method is async void, the navigation caller cannot await the disconnect.
		/// </summary>
		public async void OnNavigatedFrom(bool isNavigatingBack)
		{
			if (isNavigatingBack)
			{
				await _viewModel.CurrentApp.DataSenderManager.Disconnect(false);
			}
		}
    }
}
