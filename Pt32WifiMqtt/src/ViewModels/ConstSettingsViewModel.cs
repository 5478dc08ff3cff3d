/*
 * Queues a settings message for sending whenever the user changes a constant setting. Each command
 * is built on first read, cached in its backing field and reused, and can always execute. Most
 * commands build one or more message objects with no arguments and add them to the shared
 * `MessagesWaitingToBeSendManager` singleton, so this class passes no setting values into them.
 * Two commands add a second message depending on the mode flags in `ComProtocolConfig.Instance`.
 * The odd/even command also writes the desired temperature into `Pt32Config.Instance`. Factory
 * reset asks for confirmation, then sends its message directly through
 * `CurrentApp.DataSenderManager` instead of the queue and disconnects afterwards.
 */
using System;
using System.Collections.Generic;
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.AppSpecificProtocol;
using Pt32WifiMqtt.AppSpecificProtocol.Messages;
using Pt32WifiMqtt.AppSpecificProtocol.Messages.ConstantMessages.SendingData;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData;
using Xamarin.Forms;

namespace Pt32WifiMqtt.ViewModels
{
    public class ConstSettingsViewModel : Pt32ViewModelBase
    {
        /// <summary>
        /// A static, mutable field, so every instance and every picker bound to it share one list,
        /// and a change made anywhere is seen everywhere. A picker shows the items in this order,
        /// so its selected index counts positions in this list.
        /// </summary>
        public static List<string> LanguagesPickerItems = new List<string>()
        {
            "English",
            "Česky",
            "Polski",
            "Deutsch",
        };
        #region Commands 

        private Command _maxValueChangedCommand;
        /// <summary>
        /// Lazy caching pattern used by every command here: `??` builds the command only while the
        /// field is null, so later reads return the same instance and a view that binds repeatedly
        /// sees one object.
        /// </summary>
        public Command MaxValueChangedCommand =>
            _maxValueChangedCommand ?? (_maxValueChangedCommand = new Command(() =>
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(
                    new SendMaxTempMessage());
            }, () =>
            {
                // The can-execute delegate returns true unconditionally, so the bound control is
                // never disabled by this command.
                return true;
            }));

        private Command _minValueChangedCommand;
        public Command MinValueChangedCommand =>
            _minValueChangedCommand ?? (_minValueChangedCommand = new Command(() =>
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(
                    new SendMinTempMessage());
            }, () =>
            {
                return true;
            }));

        private Command _regulationTypeChangedCommand;
        public Command RegulationTypeChangedCommand =>
            _regulationTypeChangedCommand ?? (_regulationTypeChangedCommand = new Command(() =>
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(
                    new SendRegulationTypeMessage()
                    );
                // After the regulation type, a hysteresis message is queued as well, but only when
                // hysteresis regulation is selected at the moment the command runs. The regulation
                // message is queued first, so it is ahead of the hysteresis one.
                if (ComProtocolConfig.Instance.IsHysteresisSelected)
                {
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(
                        new SendHysteresisTempMessage());
                }
            }, () =>
            {
                return true;
            }));

        private Command _hysteresisTempTouchEndedCommand;
        public Command HysteresisTempTouchEndedCommand =>
            _hysteresisTempTouchEndedCommand ?? (_hysteresisTempTouchEndedCommand = new Command(() =>
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(
                    new SendHysteresisTempMessage());
            }, () =>
            {
                return true;
            }));

        private Command _SendSummerModeCommand;
        public Command SendSummerModeCommand =>
            _SendSummerModeCommand ?? (_SendSummerModeCommand = new Command(() =>
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(
                    new SendIsSummerModeMessage());
            }, () =>
            {
                return true;
            }));

        private Command _minMinutesNumberHystCommand;
        public Command MinMinutesNumberHystCommand =>
            _minMinutesNumberHystCommand ?? (_minMinutesNumberHystCommand = new Command(() =>
            {
                // Sends the minimum minutes for hysteresis mode on its own. The PI counterpart,
                // `SendMinMinutesNumberPiMessage`, is also sent as part of the interval-length
                // command below.
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendMinMinutesHysteresisMessage());
            }, () =>
            {
                return true;
            }));

        private Command _piIntervalLengthTouchEndedCommand;
        public Command PiIntervalLengthTouchEndedCommand =>
            _piIntervalLengthTouchEndedCommand ?? (_piIntervalLengthTouchEndedCommand = new Command(() =>
            {
                // Both PI messages go into one list and are added in a single `AddMessages` call.
                // The minimum-minutes message comes first, so the interval length follows it
                // whenever either slider is released here.
                var allMessages = new List<SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces.MessageBase>
                {
                    new SendMinMinutesNumberPiMessage(),
                    new SendPiIntervalLengthMessage()
                };

                MessagesWaitingToBeSendManager.GetInstance().AddMessages(allMessages);
            }, () =>
            {
                return true;
            }));

        private Command _keyboardLockPinChangedCommand;
        public Command KeyboardLockPinChangedCommand =>
            _keyboardLockPinChangedCommand ?? (_keyboardLockPinChangedCommand = new Command(() =>
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(
                    new SendKeyboardLockPinMessage());
            }, () =>
            {
                return true;
            }));

        private Command _minMinutesNumberPiCommand;
        public Command MinMinutesNumberPiCommand =>
            _minMinutesNumberPiCommand ?? (_minMinutesNumberPiCommand = new Command(() =>
            {
                // Sends only the PI minimum-minutes message; the interval-length command sends
                // this same message together with the interval length.
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendMinMinutesNumberPiMessage());
            }, () =>
            {
                return true;
            }));

        private Command _piBandwidthChangedCommand;
        public Command PiBandwidthChangedCommand =>
            _piBandwidthChangedCommand ?? (_piBandwidthChangedCommand = new Command(() =>
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendPiBandwidthMessage());
            }, () =>
            {
                return true;
            }));

        private Command _isEarlyStartModeSelctedChagnedCommand;
        public Command IsEarlyModeSelctedChagnedCommand =>
            _isEarlyStartModeSelctedChagnedCommand ?? (_isEarlyStartModeSelctedChagnedCommand = new Command(() =>
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendIsEarlyStartUsedMessage());
            }, () =>
            {
                return true;
            }));

        private Command _isClimaModeChangedCommand;
        public Command IsClimaModeChangedCommand =>
            _isClimaModeChangedCommand ?? (_isClimaModeChangedCommand = new Command(() =>
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendIsClimaModeMessage());
            }, () =>
            {
                return true;
            }));

        private Command _tempCorrectionChangedCommand;
        public Command TempCorrectionChangedCommand =>
            _tempCorrectionChangedCommand ?? (_tempCorrectionChangedCommand = new Command(() =>
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendTempCorrectionMessage());
            }, () =>
            {
                return true;
            }));

        private Command _isOddEvenModelActiveChangedCommand;
        public Command IsOddEvenModelActiveChangedCommand =>
            _isOddEvenModelActiveChangedCommand ?? (_isOddEvenModelActiveChangedCommand = new Command(() =>
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(
                    new SendIsEvenOddModeSelectedMessage());
                // Only in auto mode: the desired temperature is taken from the temperature of the
                // currently selected program, and a thermostat status message is queued after the
                // even/odd message. This needs `SelectedProgram` to be non-null, otherwise reading
                // `ProgramTemp` throws before anything past the first message is queued.
                if (ComProtocolConfig.Instance.IsAutoModeSelected)
                {
                    double desiredTemp = Pt32SpecificData.GetInstance().AppData.SelectedProgram.ProgramTemp;
                    // Written before the status message is created by `GetSendThermStatusMessage`,
                    // so that message is built after the shared config already holds the program
                    // temperature.
                    Pt32Config.Instance.DesiredTemp = desiredTemp;

                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(
                        MessagesHelper.GetSendThermStatusMessage(false));
                }
            }, () =>
            {
                return true;
            }));

        private Command _boilerMaintenacePickedCommand;
        public Command BoilerMaintenacePickedCommand =>
            _boilerMaintenacePickedCommand ?? (_boilerMaintenacePickedCommand = new Command(() =>
            {
                // Year, month and day are queued together in that order, so picking a single
                // maintenance date always sends all three parts of it.
                var allMessages = new List<SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces.MessageBase>
                {
                    new SendMaintenanceYearMessage(),
                    new SendMaintenanceMonthMessage(),
                    new SendMaintenanceDay()
                };

                MessagesWaitingToBeSendManager.GetInstance().AddMessages(allMessages);
            }, () =>
            {
                return true;
            }));

        private Command _serviceWorkerNameChangedCommand;
        public Command ServiceWorkerNameChangedCommand =>
            _serviceWorkerNameChangedCommand ?? (_serviceWorkerNameChangedCommand = new Command(() =>
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(
                        new SendServiceWorkerNameMessage());
            }, () =>
            {
                return true;
            }));

        private Command _serviceWorkerPhoneNumberChangedCommand;
        public Command ServiceWorkerPhoneNumberChangedCommand =>
            _serviceWorkerPhoneNumberChangedCommand ?? (_serviceWorkerPhoneNumberChangedCommand = new Command(() =>
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(
                        new SendServiceWorkerPhoneMessage());
            }, () =>
            {
                return true;
            }));

        private Command _factoryResetCommand;
        /// <summary>
        /// Unlike the other commands, this one is asynchronous and bypasses the waiting queue. It
        /// waits for the confirmation dialog and then for the send call.
        /// </summary>
        public Command FactoryResetCommand =>
            _factoryResetCommand ?? (_factoryResetCommand =
                new Command(async () =>
                {
                    // Continues only when the dialog returns true, that is when the Yes button is
                    // chosen. The dialog type argument is the enum's default value.
                    if (await DialogsManager.ShowOkCancelMeesage(
                        SharedStrings.FactoryResetButtonText,
                        SharedStrings.FactoryResetConfirmTextIncludingNetwork,
                        default(DialogsManager.DialogType),
                        SharedStrings.Yes,
                        SharedStrings.No))
                    {
                        // Sent at once with a callback, rather than queued, so the reply can be
                        // handled here. The callback runs with the reply data when the send
                        // completes.
                        await CurrentApp.DataSenderManager.SendMessage(
                            new FactoryResetMessage(
                                false,
                                false),
                            async callbackData =>
                            {
                                // The success dialog appears only when the reply carries no error;
                                // an error reply shows nothing.
                                if (!callbackData.IsError)
                                {
                                    DialogsManager.ShowSuccess(SharedStrings.Ok);
                                }
                                // The disconnect runs whether or not the reply was an error, so
                                // after a confirmed reset the connection is always closed once the
                                // callback runs.
                                await CurrentApp.DataSenderManager.Disconnect(
                                    false);
                            });
                    }
                }, () =>
                {
                    return true;
                }));

        private Command _averageTempForHeatingChangedCommand;
        public Command AverageTempForHeatingChangedCommand =>
            _averageTempForHeatingChangedCommand ?? (_averageTempForHeatingChangedCommand = new Command(() =>
            {
                // The two average-temperature commands each queue a single message type, one for
                // heating and one for summer mode.
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendAverageTempForHeatingPt59());
            }, () =>
            {
                return true;
            }));

        private Command _averageTempForSummerModeChangedCommand;
        public Command AverageTempForSummerModeChangedCommand =>
            _averageTempForSummerModeChangedCommand ?? (_averageTempForSummerModeChangedCommand = new Command(() =>
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendAverageTempForSummerPt59());
            }, () =>
            {
                return true;
            }));

        /// <summary>
        /// Created once per view model with the default value of `Pt59PzMode` (its zero value). It
        /// is a get-only auto-property, so the instance can't be replaced, though the helper's own
        /// state may still change.
        /// </summary>
        public Pt59PZModeHelper PzModeHelper { get; } = new Pt59PZModeHelper(default(Pt59PZModeHelper.Pt59PzMode));

        #endregion
    }
}
