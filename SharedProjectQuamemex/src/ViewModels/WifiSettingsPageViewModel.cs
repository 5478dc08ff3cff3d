/*
 * Backs the Wi-Fi settings page with text built from the shared CurrentApp.WifiEtherConfig and
 * with commands that send MQTT connect and disconnect messages through
 * CurrentApp.DataSenderManager. The constructor hooks config property changes so that dependent
 * bindings are re-raised. Each command is built on first access and cached in its backing field,
 * and each can always execute.
 */
using System.Collections.Generic;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ViewModels
{
    class WifiSettingsPageViewModel : ViewModelBaseForSharedProject
    {

        public WifiSettingsPageViewModel()
        {
            // A change of IsDhcpUsed re-raises WifiEtherCommunicationType on the config itself, so
            // bindings that depend on the communication type re-read it.
            CurrentApp.WifiEtherConfig.AddPropertyChanged("IsDhcpUsed", (sender, args) =>
            {
                CurrentApp.WifiEtherConfig.RaisePropertyChanged("WifiEtherCommunicationType");
            });

            // ConnectedWifiText embeds the Ssid, so it must be re-raised whenever Ssid changes.
            CurrentApp.WifiEtherConfig.AddPropertyChanged("Ssid", (sender, args) =>
            {
                RaisePropertyChanged(nameof(ConnectedWifiText));
            });
        }

        /// <summary>
        /// Concatenates the localized prefix with the current Ssid, for example prefix plus
        /// "Office".
        /// </summary>
        public string ConnectedWifiText => SharedStrings.DeviceIsConnectedTo + CurrentApp.WifiEtherConfig.Ssid;

        #region connect to remote server command
        Command _connectToRemoteServerCommand;
        /// <summary>
        /// Sending the server IP address is awaited before the connect message, so the two messages
        /// go out in that order.
        /// </summary>
        public Command ConnectToRemoteServerCommand => _connectToRemoteServerCommand ?? (_connectToRemoteServerCommand = new Command(async () =>
        {
            DialogsManager.MyShowLoading(SharedStrings.Connecting);
            await CurrentApp.DataSenderManager.SendMessage(new SendMqttServerIpAddress(), null);
            // The loading dialog is hidden whether or not the reply is an error, but a success
            // toast appears only when there is no error.
            await CurrentApp.DataSenderManager.SendMessage(new ConnectToMqttServerMessage(), data =>
            {
                if (!data.IsError)
                {
                    DialogsManager.ShowSuccess(SharedStrings.Connected);
                }
                DialogsManager.MyHideLoading();
            });
            //do not care about callback now
            CurrentApp.DataSenderManager.SendMessagesFireForget(new List<MessageBase> { GetCorrectMesageBasedOnModuleTypeHelper.GetConfigurationStateMessage() }, null, false);
        }, () => true));
        #endregion

        #region disconnect from remote server command
        Command _disconnectFromRemoteServerCommand;
        /// <summary>
        /// Mirrors the connect command: the loading dialog is hidden in the reply callback, and the
        /// configuration state is then requested without waiting for it.
        /// </summary>
        public Command DisconnectFromRemoteServerCommand => _disconnectFromRemoteServerCommand ?? (_disconnectFromRemoteServerCommand = new Command(async () =>
        {
            DialogsManager.MyShowLoading(SharedStrings.DisconnectingLoading);
            await CurrentApp.DataSenderManager.SendMessage(new DisconnectFromMqttMessage(), data =>
            {
                if (!data.IsError)
                {
                    DialogsManager.ShowSuccess(SharedStrings.Disconnected);
                }
                DialogsManager.MyHideLoading();
            });
            //do not care about callback now
            CurrentApp.DataSenderManager.SendMessagesFireForget(new List<MessageBase> { GetCorrectMesageBasedOnModuleTypeHelper.GetConfigurationStateMessage() }, null, false);
        }, () => true));
        #endregion

        /// <summary>
        /// Picks one of two localized strings from IsConnectedToMqttServer.
        /// </summary>
        public string IsConnectedToServerText => CurrentApp.WifiEtherConfig.IsConnectedToMqttServer ? SharedStrings.DeviceConnectedToServerText : SharedStrings.DeviceNotConnectedToServerText;

        #region connect to another network command
        Command _connectToAnotherNetworkCommand;
        public Command ConnectToAnotherNetworkCommand => _connectToAnotherNetworkCommand ?? (_connectToAnotherNetworkCommand = new Command(() =>
        {
            // Only clears a local flag; no message is sent to the device.
            CurrentApp.WifiEtherConfig.IsConnectedToWifiNetwork = false;
        }, () => true));
        #endregion

        #region disconnect command
        Command _disconnectCommand;
        public Command DisconnectCommand => _disconnectCommand ?? (_disconnectCommand = new Command(async () =>
        {
            // The data sender connection is closed before the device is marked as disconnected.
            await CurrentApp.DataSenderManager.DataSender.DisconnectConnection();
            CurrentApp.WifiEtherConfig.IsWifiEtherDeviceConnected = false;
        }, () => true));
        #endregion
    }
}
