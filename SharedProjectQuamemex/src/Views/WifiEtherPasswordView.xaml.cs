/*
 * Builds the Wi-Fi password step in code: it shows the configured network name, a password entry
 * bound to WifiEtherConfig.Instance, a switch that reveals the password and a switch bound to the
 * view model's open-Wi-Fi flag. The view model is taken from the BindingContext that the XAML
 * sets, so it must exist once InitializeComponent returns. Every control is stacked in one
 * StackLayout placed into TopGrid.
 */
using System;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.Views.PartViews;
using SharedProjectQuamemex.ViewModels;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.Helpers;

namespace SharedProjectQuamemex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WifiEtherPasswordView
    {
        private readonly WifiEtherPasswordViewModel _viewModel;

        public WifiEtherPasswordView()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the BindingContext assigned by the XAML is
            // available; any other BindingContext type throws InvalidCastException here.
            _viewModel = (WifiEtherPasswordViewModel)BindingContext;

            var wifiStackLayout = new StackLayout();

            NextButton.SetBinding(VisualElement.IsEnabledProperty, ViewHelper.GetBinding(_viewModel, nameof(_viewModel.IsNextButtonEnabled)));

            wifiStackLayout.AddLabelAndDescription(SharedStrings.WifiNetwork, ViewHelper.GetBinding(WifiEtherConfig.Instance, nameof(WifiEtherConfig.Ssid)));
            wifiStackLayout.Children.Add(new ItemsDivider { HeightOfDivider = 2, Margin = new Thickness(0, 2, 0, 8) });

            wifiStackLayout.AddLabel(SharedStrings.WifiNetworkPassword);
            var wifiChangePasswordSingleSwitch = new SingleSwitch { Style = SharedVisualConstants.SingleSwitchStyle };

            var networkEntry = new EntryStyled
            {
                IsOnWhiteBackground = false
            };
            // Each text change makes the view model re-raise IsNextButtonEnabled, so the
            // NextButton binding set above re-reads it even though the password text is bound to
            // WifiEtherConfig rather than to the view model.
            networkEntry.TextChanged += (sender, args) => { _viewModel.RaisePropertyChanged(nameof(_viewModel.IsNextButtonEnabled)); };

            // The converter inverts the switch: toggled on gives IsPassword false and shows the
            // text, while off masks it. The switch exists before the entry so it can be the
            // binding Source, but it is added to the layout below the entry.
            networkEntry.SetBinding(Entry.IsPasswordProperty, new Binding
            {
                Source = wifiChangePasswordSingleSwitch,
                Path = nameof(SingleSwitch.IsToggled),
                Converter = new BoolToObjectConverter<bool> { FalseObject = true, TrueObject = false }
            });

            networkEntry.SetBinding(Entry.TextProperty, ViewHelper.GetBinding(WifiEtherConfig.Instance, nameof(WifiEtherConfig.WifiNetworkPassword)));
            wifiStackLayout.Children.Add(networkEntry);

            var checkBoxStackLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(0, 10, 0, 0) };
            var showPasswordLabel = new Label {Style = SharedVisualConstants.LabelWhiteStyle, Text = SharedStrings.ShowPassword};
            checkBoxStackLayout.Children.Add(showPasswordLabel);
            checkBoxStackLayout.Children.Add(wifiChangePasswordSingleSwitch);
            wifiStackLayout.Children.Add(checkBoxStackLayout);

            var usingWifiOpenLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(0, 10, 0, 0) };

            var usingOpenWifiSingleSwitch = new SingleSwitch { Style = SharedVisualConstants.SingleSwitchStyle };
            usingOpenWifiSingleSwitch.SetBinding(SingleSwitch.IsToggledProperty, ViewHelper.GetBinding(_viewModel, nameof(_viewModel.IsUsingOpenWifi)));

            var usingOpenWifiLabel = new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = SharedStrings.UsingOpenWifi };
            usingWifiOpenLayout.Children.Add(usingOpenWifiLabel);
            usingWifiOpenLayout.Children.Add(usingOpenWifiSingleSwitch);
            wifiStackLayout.Children.Add(usingWifiOpenLayout);

            // The whole stack goes into row 0, column 0 of TopGrid.
            wifiStackLayout.AddElementToGrid(TopGrid, 0, 0);
        }
    }
}
