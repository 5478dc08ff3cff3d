/*
 * Starts the app's periodic jobs on Xamarin.Forms timers, each of which repeats while its callback
 * returns true. Every 15 seconds, messages still waiting for a response are resent or finished.
 * Every 45 seconds, zone temperatures and flags are requested with a message set chosen by
 * firmware version. Aligned to the next whole 10 minutes of the clock, zone programs are
 * re-checked every 10 minutes.
 */
using System;
using System.Collections.Generic;
using Pt41Mqtt.Data;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.NewComProtocol;
using Xamarin.Forms;

namespace Pt41Mqtt.Helpers
{
    public class TimersManager : TimersManagerBase
    {
        /// <summary>
        /// This value is read only when StartTimers runs, so a change after that does not alter the
        /// running timer.
        /// </summary>
        private int getSettingsInterval = 45;
        /// <summary>
        /// Read when the object is built, so a TimersManager must be created only after
        /// Application.Current is set to an App.
        /// </summary>
        private App _currentApp = ((App)Application.Current);

        public void StartTimers()
        {
            StartTimersBase();
            Device.StartTimer(TimeSpan.FromSeconds(15), () =>
            {
                foreach (var messageDataItem in SharedProjectQuamemex.NewComProtocol.CallbacksServices.MessagesResponsesManager.GetInstance().GetMessagesToBeResend())
                {
                    // Messages with a long response time are never counted or resent by this loop.
                    if (messageDataItem.Message is SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages.IMessageWithLongResponseTime) continue;

                    messageDataItem.RetriesCountBecauseOfNoResponse++;

                    // For each done item found, callbacks are raised for all done items. Any other
                    // pending message is sent again without awaiting a reply.
                    if (messageDataItem.IsDone)
                    {
                        SharedProjectQuamemex.NewComProtocol.CallbacksServices.MessagesResponsesManager.GetInstance().RaiseCallbacksOfDoneItems();
                    }
                    else
                    {
                        _currentApp.DataSenderManager.SendMessagePrivateFireForget(messageDataItem.Message);
                    }
                }

                return true;
            });

            Device.StartTimer(TimeSpan.FromSeconds(getSettingsInterval), () =>
            {
                // While either config is still null the poll is skipped, but the timer keeps
                // running.
                if (ComProtocolConfig.Instance == null || SharedProjectQuamemex.WiFiEtherConfiguration.Data.WifiEtherConfig.Instance == null) return true;
                var messages = new List<SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces.MessageBase>
                {
                    new Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData.GetAllZonesAutoTempMessage(),
                    new Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData.GetAllZonesManuTempMessage(),
                    new Pt41Mqtt.AppSpecificProtocol.Messages.SendingData.SendConnectedByType(shouldResetOperationHours: false)
                };

                // The firmware check chooses which pair of current-temperature and tenths-flags
                // requests goes into the poll.
                if (SharedProjectQuamemex.Helpers.ComProtocolHelpers.FirmwareVersionHelper.GetIsFirmwareHigherOrEqual(_currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.FirmwareVersion, (byte)32, (byte)2))
                {
                    messages.Add(new Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData.GetAllZonesCurrentTempMessage());
                    messages.Add(new Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData.GetAllZonesTenthsFlagsMessage());
                }
                else
                {
                    messages.Add(new Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData.GetAllZonesCurrentTempWithDataUpdateMessage());
                    messages.Add(new Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData.GetAllZonesTenthsFlagsWithDataUpdateMessage());
                }

                _currentApp.DataSenderManager.SendMessagesFireForget(messages);
                return true;
            });

            var dateTime = DateTime.Now;
            // The delay runs to the next whole 10 minutes on the clock. For example, at 12:34:20
            // it is ((3+1)*10 - 34 - 1) = 5 minutes plus (60 - 20) = 40 seconds, which gives
            // 12:40:00. At 12:30:00 it is 9 minutes plus 60 seconds, which also gives 12:40:00.
            Device.StartTimer(new TimeSpan(0, ((dateTime.Minute / 10) + 1) * 10 - dateTime.Minute - 1, 60 - dateTime.Second), () =>
            {
                CheckPrograms();
                Device.StartTimer(TimeSpan.FromMinutes(10), () =>
            {
                CheckPrograms();
                return true;
            });
                // Returning false makes the aligning timer fire once. The 10-minute timer started
                // inside it takes over the repeats.
                return false;
            });
        }

        /// <summary>
        /// Does nothing until the repositories exist or while any device is connected. Only zones
        /// in auto mode that are not managed by keeping temperature are asked to re-check their
        /// program.
        /// </summary>
        private void CheckPrograms()
        {
            if (Pt41SpecificData.GetInstance() != null && Pt41SpecificData.GetInstance().Repositories != null && Pt41SpecificData.GetInstance().Repositories.ZoneRepository != null)
            {
                if (ComProtocolConfig.Instance.IsAnyDeviceConnected == true) return;

                foreach (var zone in Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll())
                {
                    if (zone.IsManuMode == false && zone.IsTempManagedByKeepingTemp == false)
                    {
                        zone.ProgramCouldHaveChanged();
                    }
                }
            }
        }
    }
}
