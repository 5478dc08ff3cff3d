/*
 * Starts the app's repeating timers through Device.StartTimer. Every half second each registered
 * action runs with a counter; every 15 seconds pending messages are either resent or have their
 * callbacks raised; every minute the device status is requested when no device is connected and no
 * initial transfer is under way, and two bound date properties are refreshed. StartTimersBase adds
 * the base class's timers. Each callback returns true, so the timers keep repeating, and every
 * call to StartTimers starts another full set.
 */
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using System;
using System.Collections.Generic;
using Pt32WifiMqtt.AppSpecificProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages;
using Xamarin.Forms;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using OpenthermDataProject.OtCommunicationProtocol.Messages.GettingData;
using SharedProjectQuamemex.Models;
using WebModels.Enums;
using SharedProjectQuamemex.Pages;
using Pt32WifiMqtt.Views;

namespace Pt32WifiMqtt.Helpers
{
    public class TimersManager : TimersManagerBase
    {
        readonly AppBase _currentApp = (AppBase)Application.Current;
        /// <summary>
        /// Incremented once per action call, not once per tick: with two actions the first tick
        /// passes 0 and 1, the next 2 and 3.
        /// </summary>
        private int halfSecondtimer;

        /// <summary>
        /// The list is enumerated on every tick, so adding or removing an action from inside one of
        /// its actions throws during enumeration.
        /// </summary>
        public List<Action<int>> HalfSecondActions { get; set; } = new List<Action<int>>();


        public void StartTimers()
        {
            Device.StartTimer(TimeSpan.FromMilliseconds(500), () =>
           {
               foreach (var item in HalfSecondActions)
                {
                    item.Invoke(halfSecondtimer++);
               }

               return true;
           });
            Device.StartTimer(TimeSpan.FromSeconds(15), () =>
            {
                var list = MessagesResponsesManager.GetInstance().GetMessagesToBeResend();
                foreach (var messagesResponseDataItem in list)
                {
                    // Messages with a long response time are skipped entirely: they are neither
                    // counted nor resent here.
                    if (messagesResponseDataItem.Message is IMessageWithLongResponseTime)
                    {
                        continue;
                    }

                    // Each pending message's retry count rises by one per 15 second tick before
                    // IsDone is checked.
                    messagesResponseDataItem.RetriesCountBecauseOfNoResponse += 1;
                    if (messagesResponseDataItem.IsDone)
                    {
                        // Raised once for every done item in the list, so one tick can call it
                        // several times.
                        MessagesResponsesManager.GetInstance().RaiseCallbacksOfDoneItems();
                    }
                    else
                    {
                        _currentApp.DataSenderManager.SendMessagePrivateFireForget(messagesResponseDataItem.Message);
                    }
                }

                return true;
            });
            StartTimersBase();
            Device.StartTimer(TimeSpan.FromMinutes(1), () =>
            {
                // Until the config exists, the whole tick is skipped, including the property
                // refresh below.
                if (_currentApp.WifiEtherConfig == null)
                {
                    return true;
                }

                if (!_currentApp.WifiEtherConfig.IsWifiEtherDeviceConnected && !_currentApp.AppWidthDataBaseNotGeneric.IsTransferingInitialData)
                {
                    _currentApp.DataSenderManager.SendMessagesFireForget(new List<MessageBase>
                    {
                        MessagesHelper.GetGetThermStatusMessage(),
                        new GetHardwareIdMessage(),
                        new GetOpenthermDataMessage(),
                    });
                }

                // Raising these changes makes bindings read the current date and time again once a
                // minute.
                _currentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged("CurrentDateTimeBindable");
                _currentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged("HolidayMinDateTime");
                return true;
            });
        }
    }
}
