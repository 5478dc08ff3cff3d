/*
 * First choice in network setup: Wi-Fi or Ethernet. Both commands clear AP mode, store the
 * communication type in WifiEtherConfig, and send SendCommunicationTypeMessage. Wi-Fi then goes to
 * the network search, while Ethernet goes straight to the server question. The advanced command
 * opens the shared settings view in Ethernet mode.
 */
using System;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using SharedProjectQuamemex.Helpers;
using Xamarin.Forms;
using SharedProjectQuamemex.Views;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using SharedProjectQuamemex.Data;

namespace SharedProjectQuamemex.ViewModels
{
    class WifiOrEthernetViewModel : ViewModelBaseForSharedProject
    {
        Command _wifiPressedCommand;
        public Command WifiPressedCommand => _wifiPressedCommand ?? (_wifiPressedCommand = new Command((Action)(async () =>
        {
            CurrentApp.WifiEtherConfig.IsApModeSelected = false;
            DialogsManager.MyShowLoading(SharedStrings.Working);
            // SendCommunicationTypeMessage is built with no arguments, so the type is set on the
            // shared config before it is sent.
            CurrentApp.WifiEtherConfig.WifiEtherCommunicationType = WifiConverterDeviceTypeHelper.WifiEtherDeviceType.WifiWireless;
            await CurrentApp.DataSenderManager.SendMessage(
                new SendCommunicationTypeMessage(),
                (data) =>
                {
                    DialogsManager.MyHideLoading();
                });            
            // Navigation runs after SendMessage is awaited, whatever the response; the callback
            // only hides loading.
            CurrentApp.NavigationManager.NavigateToView(typeof(FindNetworksView), false);
        }), () => true));

        Command _ethernetPressedCommand;
        public Command EthernetPressedCommand => _ethernetPressedCommand ?? (_ethernetPressedCommand = new Command((Action)(async () =>
        {
            CurrentApp.WifiEtherConfig.IsApModeSelected = false;
            DialogsManager.MyShowLoading(SharedStrings.Working);
            // Ethernet skips the network search and the password step.
            CurrentApp.WifiEtherConfig.WifiEtherCommunicationType = WifiConverterDeviceTypeHelper.WifiEtherDeviceType.Eth;
            await CurrentApp.DataSenderManager.SendMessage(
                new SendCommunicationTypeMessage(),
                (data) =>
                {
                    DialogsManager.MyHideLoading();
                });
            CurrentApp.NavigationManager.NavigateToView(typeof(UsingServerView), false);
        }), () => true));

        Command _advancedEthernetPressedCommand;
        public Command AdvancedEthernetPressedCommand => _advancedEthernetPressedCommand ?? (_advancedEthernetPressedCommand = new Command((Action)(() =>
        {
            // Counterpart of WifiEtherPasswordViewModel setting IsEthernet false; the same
            // settings view serves both modes.
            CurrentApp.ViesGetter.AdvancedWifiSettingsView._viewModel.IsEthernet = true;
            CurrentApp.NavigationManager.NavigateToView(typeof(AdvancedWifiSettingsView), false);
        }), () => true));
    }
}
