/*
 * Drives the OpenTherm info page. It opens a fixed program's schedule for the current day and
 * queues a status message after the Tuv desired temperature changes. It also refreshes status and
 * OpenTherm data behind a loading overlay and navigates to the OpenTherm error history. Commands
 * are created on first access and reused.
 */
using System.Collections.Generic;
using OpenthermDataProject.OtCommunicationProtocol.Messages.GettingData;
using OpenthermDataProject.Views;
using Pt32WifiMqtt.AppSpecificProtocol;
using Pt32WifiMqtt.AppSpecificProtocol.Messages.ConstantMessages.GettingData;
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.Views;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.NavigationHelpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;

namespace Pt32WifiMqtt.ViewModels
{
    public class Pt32OtInfoViewModel : Pt32ViewModelBase
    {
        private Command _tuvGraphTouchedCommand;
        public Command TuvGraphTouchedCommand
        {
            get
            {
                return _tuvGraphTouchedCommand ?? (_tuvGraphTouchedCommand = new Command(() =>
                {
                    // Sets the fixed program id 10 instead of the selected program, with the
                    // current day as SelectedDay, before navigating. Unlike the other navigations
                    // here, it passes a fourth argument, true.
                    Pt32Config.Instance.SelectedProgramIdForEditing = 10;
                    ComProtocolConfig.Instance.SelectedDay = Pt32Data.AppWidthDataNotGen.CurrentDay;
                    CurrentApp.NavigationManager.NavigateToView(typeof(ProgramDetailView), typeof(DayDetailView), false, true);
                },
                () =>
                {
                    return true;
                }));
            }
        }

        private Command _tuvDesiredTempChangedCommand;
        public Command TuvDesiredTempChangedCommand
        {
            get
            {
                return _tuvDesiredTempChangedCommand ?? (_tuvDesiredTempChangedCommand = new Command(() =>
                {
                    // Queued through MessagesWaitingToBeSendManager rather than sent at once
                    // through the data sender, as the geofence page does with its temperature
                    // changes.
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(MessagesHelper.GetSendThermStatusMessage(false), true);
                },
                () =>
                {
                    return true;
                }));
            }
        }

        private Command _actualiseCommand;
        public Command ActualiseCommand
        {
            get
            {
                return _actualiseCommand ?? (_actualiseCommand = new Command(async () =>
                {
                    // The overlay is hidden only from the SendMessages callback. That call sends
                    // one batch: a thermostat status request followed by an OpenTherm data
                    // request.
                    DialogsManager.MyShowLoading(SharedStrings.Actualize);

                    var messages = new List<MessageBase>()
                    {
                        MessagesHelper.GetGetThermStatusMessage(),
                        new GetOpenthermDataMessage()
                    };
                    await CurrentApp.DataSenderManager.SendMessages(messages, (callbackData) =>
                    {
                        DialogsManager.MyHideLoading();
                    }, false);
                },
                () =>
                {
                    return true;
                }));
            }
        }

        private Command _goToErrorHistoryCommand;
        public Command GoToErrorHistoryCommand
        {
            get
            {
                return _goToErrorHistoryCommand ?? (_goToErrorHistoryCommand = new Command(() =>
                {
                    // No canExecute delegate is given; Xamarin.Forms treats such a Command as
                    // always executable, like the others here.
                    CurrentApp.NavigationManager.NavigateToView(new NavigationItem(typeof(Pt32OtInfoView), typeof(OpenthermErrorHistoryView), false), false);
                }));
            }
        }

        public Pt32OtInfoViewModel()
        {
        }
    }
}
