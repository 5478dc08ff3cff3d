using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Connectivity;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using SharedProjectQuamemex.WifiWorkers;
using Xamarin.Forms;
using static SharedProjectQuamemex.Data.WifiConverterDeviceTypeHelper;

namespace SharedProjectQuamemex.Helpers
{
    /// <summary>
    /// Moves the Wi-Fi/Ethernet module between its own access point and the configured network,
    /// and brings the phone back to the internet afterwards.
    /// </summary>
    public static class ConnectToWifiNetworkHelper
    {
        private static AppBase CurrentApp => (AppBase)Application.Current;

        /// <summary>
        /// Asks the module to join the configured Wi-Fi or Ethernet network, and the MQTT server
        /// when WifiEtherConfig.ShouldConnectToMqtt is set. The callback gets true on success.
        /// </summary>
        public static async void ConnectNotToAp(Action<bool> connectedCallback)
        {
            // The type goes back to the module first, so that a module left in AP mode joins.
            WifiEtherConfig.Instance.IsApModeSelected = false;
            var messages = new List<MessageBase> { new SendCommunicationTypeMessage() };
            if (WifiEtherConfig.Instance.WifiEtherCommunicationType == WifiEtherDeviceType.Eth)
            {
                messages.Add(new ConnectToEtherNetworkMessage());
            }
            else if (WifiEtherConfig.Instance.IsSamsungModuleOnBoard)
            {
                messages.Add(new SendIsMqttUsedMessage());
                messages.Add(GetCorrectMesageBasedOnModuleTypeHelper.GetConnectMessage(true));
            }
            else if (WifiEtherConfig.Instance.ShouldConnectToMqtt)
            {
                messages.Add(new ConnectToWifiNetworkAndMqttMqttIfUsedMessage());
            }
            else
            {
                messages.Add(GetCorrectMesageBasedOnModuleTypeHelper.GetConnectMessage(true));
            }
            await CurrentApp.DataSenderManager.SendMessages(messages, data => connectedCallback(!data.IsError), false);
        }

        /// <summary>
        /// Asks the module to leave the network and open its access point again. The callback gets
        /// true on success.
        /// </summary>
        public static async void ConnectToApFromNetworkConfig(Action<bool> connectedCallback)
        {
            await CurrentApp.DataSenderManager.SendMessage(new ConnectToAccessPoint(), data => connectedCallback(!data.IsError));
        }

        /// <summary>
        /// The phone was on the module's access point; it is sent to its Wi-Fi settings until it
        /// has the internet again or the user cancels.
        /// </summary>
        public static async Task ConnectToInternet()
        {
            var wifiConnector = DependencyService.Get<IWifiConnector>();
            while (!CrossConnectivity.Current.IsConnected)
            {
                if (wifiConnector != null)
                {
                    await wifiConnector.NavigateToWifiSettings();
                }
                if (!await DialogsManager.ShowOkCancelMeesage(SharedStrings.ConnectToSelectedNetwork, SharedStrings.ConnectToInternet, DialogsManager.DialogType.Info))
                {
                    return;
                }
            }
        }
    }
}
