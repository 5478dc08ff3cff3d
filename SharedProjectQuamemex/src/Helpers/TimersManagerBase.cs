/*
 * Runs a check every 25 seconds through Device.StartTimer. The check detects a device connected
 * over MQTT that has stopped answering, ends a holiday period once it has passed, refreshes two
 * bound properties and hides a loading indicator that has been open too long. A device that does
 * not respond is disconnected, and the user is asked whether to reconnect.
 */
using System;
using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.EventDrivenDataSenders;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.Services;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.Views;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Helpers
{
    public class TimersManagerBase
    {
        public void StartTimersBase()
        {
            Device.StartTimer(TimeSpan.FromSeconds(25), () =>
            {
                if (ComProtocolConfig.Instance == null)
                {
                    // Returning true keeps the timer running, so the checks begin once the config
                    // exists.
                    return true;
                }

                // A device counts as not responding when it is connected over MQTT, the last
                // message went out more than 25 seconds ago and no response has arrived since that
                // message.
                if (ComProtocolConfig.Instance.IsAnyDeviceConnected
                    && currentApp.DataSenderManager.DataSender.InnerDataSender is MqttDataSender
                    && DateTime.Now - MessagesResponsesManager.GetInstance().LastMessageSendAt > TimeSpan.FromSeconds(25)
                    && MessagesResponsesManager.GetInstance().LastMessageSendAt > MessagesResponsesManager.GetInstance().LastResponseReceivedAt)
                {
                    DeviceNotResponding();
                }

                // The holiday ends at HolidayUntilDateTime plus HolidayUnitilTimeSpan, and once
                // that moment has passed, both holiday flags are cleared.
                if (ComProtocolConfig.Instance.HolidayUntilDateTime.AddTimeSpan(ComProtocolConfig.Instance.HolidayUnitilTimeSpan) < DateTime.Now)
                {
                    ComProtocolConfig.Instance.IsHolidayPlaned = false;
                    ComProtocolConfig.Instance.IsHolidaySelected = false;
                }

                currentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged("HolidayUntilMinDateTime");
                ComProtocolConfig.Instance.RaisePropertyChanged("IsMaintenanceNeeded");

                var timeSinceLoadingShown = DateTime.Now - DialogsManager.LastShowLoading;
                if (DialogsManager.IsLoadingVisible && timeSinceLoadingShown > SharedDataConstants.MaxLoadingTime)
                {
                    DialogsManager.MyHideLoading();
                }

                return true;
            });
        }

        /// <summary>
        /// Read once, when the type is first used, so Application.Current must already be an
        /// AppBase by then.
        /// </summary>
        static AppBase currentApp = (AppBase)Application.Current;

        public static async void DeviceNotResponding()
        {
            await currentApp.DataSenderManager.Disconnect(false);

            var retryDecision = await DialogsManager.ShowOkCancelMeesage(SharedStrings.Error, SharedStrings.DeviceNotResponding, DialogsManager.DialogType.Info, SharedStrings.Disconnect, SharedStrings.Retry);

            // A false result from the dialog starts a reconnect.
            if (!retryDecision)
            {
                await currentApp?.DataSenderManager?.Connect(false, false, null, true, true);
            }
        }
    }
}
