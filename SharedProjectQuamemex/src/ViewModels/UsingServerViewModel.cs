/*
 * Handles the "use a server?" step of device network setup. Yes and No both set
 * WifiEtherConfig.ShouldConnectToMqtt, then pass a follow-up action to ShouldConnectToMqttSet.
 * That method can prompt for a device name, connects the module through ConnectNotToAp, and runs
 * the action only on success. Yes disconnects, then either asks the user to unplug USB or
 * reconnects the phone to the internet. No resets navigation and reconnects locally over TCP. With
 * USB it first fetches the device's config; otherwise it asks for an IP. ConnectToLocalDevice
 * keeps retrying until a device connects or the user cancels.
 */
using System;
using System.Threading.Tasks;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.EventDrivenDataSenders;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using SharedProjectQuamemex.Views;
using Xamarin.Forms;
using static SharedProjectQuamemex.Helpers.DialogsManager;

namespace SharedProjectQuamemex.ViewModels
{
    class UsingServerViewModel : ViewModelBaseForSharedProject
    {
        Command<bool> _yesPressedCommand;

        /// <summary>
        /// The bool command parameter is passed on as shouldAskForName.
        /// </summary>
        public Command<bool> YesPressedCommand => _yesPressedCommand ?? (_yesPressedCommand = new Command<bool>((shouldAskForName) =>
        {
            // This must be set before ShouldConnectToMqttSet runs, because its success callback
            // reads the flag to decide whether to open HaveAccountView.
            CurrentApp.WifiEtherConfig.ShouldConnectToMqtt = true;
            ShouldConnectToMqttSet(
                async () =>
                {
                    // Recorded before the disconnect, so the branch below reflects the link that
                    // was in use.
                    var isUsingUsb = CurrentApp.DataSenderManager.DataSender.InnerDataSender is IUsbDataSender;
                    await CurrentApp.DataSenderManager.DataSender.DisconnectConnection();
                    if (isUsingUsb)
                    {
                        // Over USB the user is only told to unplug; the internet reconnect in the
                        // other branch is skipped.
                        await DialogsManager.ShowOkMeesage(SharedStrings.Disconnect, SharedStrings.DisconnectUsbCable, DialogType.Info);
                    }
                    if (!isUsingUsb)
                    {
                        DialogsManager.MyShowLoading(SharedStrings.Working);
                        await ConnectToWifiNetworkHelper.ConnectToInternet();
                        DialogsManager.MyHideLoading();
                    }
                },
                shouldAskForName);
        }, (arg) => true));

        Command<bool> _noPressedCommand;
        public Command<bool> NoPressedCommand => _noPressedCommand ?? (_noPressedCommand = new Command<bool>(async (shouldAskForName) =>
        {
            // With false, the success callback skips the account screen and only runs the action
            // below.
            CurrentApp.WifiEtherConfig.ShouldConnectToMqtt = false;
            // An unnamed device gets a name prompted here. An empty or cancelled prompt aborts the
            // command before anything connects. ShouldConnectToMqttSet still prompts again when
            // shouldAskForName is true.
            if(string.IsNullOrEmpty(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.Name))
            {
                var result = await DialogsManager.PromptAsync(SharedStrings.SetNameToDevice, "", SharedStrings.Name, DialogType.Info);
                if (string.IsNullOrEmpty(result))
                {
                    return;
                }
                CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.Name = result;
            }
            ShouldConnectToMqttSet(
                async () =>
                {
                    // Empties the back stack before going to the default item, so Back cannot
                    // return into the setup screens.
                    CurrentApp.NavigationManager.SetBackStack(new System.Collections.Generic.Stack<SharedProjectQuamemex.Helpers.NavigationHelpers.NavigationItem>());
                    CurrentApp.NavigationManager.NavigateToView(CurrentApp.NavigationManager.DefaultNavItem, false, false);
                    DialogsManager.MyShowLoading(SharedStrings.Working);
                    if (ComProtocolConfig.Instance.IsUsbConnected)
                    {                        
                        // The response callback hides loading, closes the link, asks for the USB
                        // cable to be unplugged and shows any alert the device sent. It then
                        // connects locally with wasUsbConnected true, which skips the network
                        // confirmation.
                        await CurrentApp.DataSenderManager.SendMessage(
                            new WifiEtherNewProtocolStd.Messages.GetCurrentDeviceConfigMessage(),
                            async (data) =>
                            {
                                DialogsManager.MyHideLoading();
                                await CurrentApp.DataSenderManager.DataSender.DisconnectConnection();
                                await DialogsManager.ShowOkMeesage(SharedStrings.Disconnect, SharedStrings.DisconnectUsbCable, DialogType.Info);

                                // Only the first response item is inspected; other response types
                                // skip the alert.
                                if (data.MsgRspDataItems[0].Response is WifiEtherNewProtocolStd.Responses.GetCurrentDeviceConfigResponse gcdc)
                                {
                                    await DialogsManager.ShowOkMeesage(gcdc.AlertTitle, gcdc.Message, DialogType.Info);
                                }
                                await ConnectToLocalDevice(true);
                            }
                        );
                    }
                    else
                    {
                        // The module left the link it was configured on when it joined the
                        // network; the app's side is closed before the local connection is tried.
                        await CurrentApp.DataSenderManager.DataSender.DisconnectConnection();
                        // The prompt is prefilled with the stored IP, and the ?. operators give a
                        // null prefill if the database or device is null. A null result means the
                        // user cancelled.
                        var ip = await DialogsManager.GetIpFromUserAsync(CurrentApp.AppWidthDataBaseNotGeneric?.SelectedDevice?.IpAddress);
                        if (ip == null)
                        {
                            DialogsManager.MyHideLoading();
                            return;
                        }
                        // Stored as a string; ConnectToLocalDevice parses it back with
                        // IpAddressHelper on each attempt.
                        CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.IpAddress = ip.ToString();
                        DialogsManager.MyShowLoading(SharedStrings.ConnectingToLocalNetwork);
                        await ConnectToLocalDevice(false);
                        DialogsManager.MyHideLoading();
                    }
                },
                shouldAskForName);
        },
        (arg) => true));

        /// <summary>
        /// With wasUsbConnected false, the user must first confirm joining the device's network; a
        /// false answer returns with no attempt. The loop tries TCP to SelectedDevice's IpAddress
        /// and PortNumber until any device is connected. After a failed attempt it asks for a new
        /// IP, or stops if the user cancels.
        /// </summary>
        async Task ConnectToLocalDevice(bool wasUsbConnected)
        {
            DialogsManager.MyShowLoading(SharedStrings.Connecting);
            if(wasUsbConnected || await DialogsManager.ShowOkMeesage(SharedStrings.ConnectToSelectedNetwork, SharedStrings.ConnectToTheSameNetworkAsDevice, DialogType.Info))
            {
                while (!ComProtocolConfig.Instance.IsAnyDeviceConnected)
                {
                    // The sender instance is fetched again on every pass, so an IP entered after a
                    // failed attempt is used on the next try.
                    await CurrentApp.DataSenderManager.Connect(
                            true,
                            false,
                            EventDrivenTcpIpDataSender.GetInstance(IpAddressHelper.LoadIpAddressFromString(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.IpAddress), (int)CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.PortNumber),
                            true,
                            true
                            );
                    if (!ComProtocolConfig.Instance.IsAnyDeviceConnected)
                    {
                        var ip = await DialogsManager.GetIpFromUserAsync(CurrentApp.AppWidthDataBaseNotGeneric?.SelectedDevice?.IpAddress);
                        if (ip == null)
                        {
                            DialogsManager.MyHideLoading();
                            return;
                        }
                        CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.IpAddress = ip.ToString();
                        await DialogsManager.ShowOkMeesage(SharedStrings.ConnectToSelectedNetwork, SharedStrings.ConnectToTheSameNetworkAsDevice, DialogType.Info);
                    }
                }
            }
            else
            {
                return;
            }
            DialogsManager.MyHideLoading();
        }

        /// <summary>
        /// Because this is async void, YesPressed and NoPressed return before the name prompt or
        /// connection finishes. The async lambdas passed as Action also run without being awaited.
        /// </summary>
        private async void ShouldConnectToMqttSet(Action connectedAction, bool shouldAskForName)
        {
            if (shouldAskForName)
            {
                var result = await DialogsManager.PromptAsync(SharedStrings.SetNameToDevice, "", SharedStrings.Name, DialogType.Info);
                if (string.IsNullOrEmpty(result))
                {
                    return;
                }
                CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.Name = result;
            }

            DialogsManager.MyShowLoading(SharedStrings.Connecting);

            // isOk false only hides the loading indicator: no message is shown and connectedAction
            // is not run.
            ConnectToWifiNetworkHelper.ConnectNotToAp(
                (isOk) =>
                {
                    DialogsManager.MyHideLoading();
                    if (isOk)
                    {
                        DialogsManager.ShowSuccess(SharedStrings.Connected);
                        // On the server path the back stack is cleared and the account screen is
                        // opened as first registration. connectedAction still runs afterwards.
                        if (CurrentApp.WifiEtherConfig.ShouldConnectToMqtt)
                        {
                            CurrentApp.NavigationManager.SetBackStack(new System.Collections.Generic.Stack<SharedProjectQuamemex.Helpers.NavigationHelpers.NavigationItem>());
                            CurrentApp.AppWidthDataBaseNotGeneric.IsRegisteringFirstNotAddingAnotherUser = true;

                            CurrentApp.NavigationManager.NavigateToView(typeof(HaveAccountView), false);
                        }
                        connectedAction();
                    }
                }
            );
        }
    }
}
