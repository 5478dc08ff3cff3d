/*
 * Backs the constant-settings screen: most commands queue one or two outgoing device messages in
 * the shared MessagesWaitingToBeSendManager singleton when a setting control finishes changing,
 * and none of them sends the queue itself. Each command is created on first get and cached in its
 * backing field, so bindings always receive the same instance, and every can-execute delegate
 * returns true. Two commands do more than queue. The factory reset asks for confirmation, sends
 * directly through the app's data sender and then disconnects. The Wi-Fi command navigates to the
 * network stack view.
 */
using System.Collections.Generic;
using SharedProjectQuamemex.Views;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Abstraction;
using Xamarin.Forms;
using SharedProjectQuamemex.ViewModels;
using SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.RepositoriesAsync;
using SQLite;
using WebModels;
using SharedProjectQuamemex.Repositories;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex;
using SharedProjectQuamemex.Helpers.NavigationHelpers;
using Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData;
using Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData.OperationTime;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using Pt41Mqtt.AppSpecificProtocol.Messages.ConstantMessages.SendingData;
using Pt41Mqtt.Domain;
using Pt41Mqtt.Views;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators;
using Pt41Mqtt.Helpers;
using Pt41Mqtt.AppSpecificProtocol.Messages.SendingData;
using SharedProjectQuamemex.NewComProtocol.Messages;

namespace Pt41Mqtt.ViewModels
{
    public class ConstSettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Depends only on the platform idiom, not on connection state; phones and tablets get
        /// false.
        /// </summary>
        public bool CanGoToWifiSettings
        {
            get
            {
                return Device.Idiom == TargetIdiom.Desktop;
            }
        }

        /// <summary>
        /// Backing field for the lazily built command; null until the first get.
        /// </summary>
        private Command _isNormalModelSelectedChangedCommand;
        public Command IsNormalModelSelectedChangedCommand
        {
            get
            {
                // The messages take no constructor arguments, so this view model passes no setting
                // value into them; only the queued message type differs between these commands.
                return _isNormalModelSelectedChangedCommand ?? (_isNormalModelSelectedChangedCommand = new Command(() =>
                {
                    // The normal-mode toggle maps onto the summer-mode message; no other message
                    // is queued for it.
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendIsSummerModeMessage());
                }, () =>
                {
                    // Always executable, so this command never disables its control.
                    return true;
                }));
            }
        }

        private Command _minMinutesNumberPiTouchEndedCommand;
        public Command MinMinutesNumberPiTouchEndedCommand
        {
            get
            {
                return _minMinutesNumberPiTouchEndedCommand ?? (_minMinutesNumberPiTouchEndedCommand = new Command(() =>
                {
                    // The same message is queued first by PiIntervalLengthTouchEndedCommand, so
                    // editing either the minimum minutes or the interval length sends it.
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendMinMinutesNumberPiMessage());
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _isHysteresisSelectedChangedCommand;
        public Command IsHysteresisSelectedChangedCommand
        {
            get
            {
                return _isHysteresisSelectedChangedCommand ?? (_isHysteresisSelectedChangedCommand = new Command(() =>
                {
                    // Toggling hysteresis queues the same hysteresis-temperature message as
                    // HystersisTempTouchEndedCommand, so both controls lead to one identical
                    // message.
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendHysteresisTempMessage());
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _isClipAccordingCurrentChangedCommand;
        public Command IsClipAccordingCurrentChangedCommand
        {
            get
            {
                return _isClipAccordingCurrentChangedCommand ?? (_isClipAccordingCurrentChangedCommand = new Command(() =>
                {
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendIsClipAccordingCurrentMessage());
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _minTempTouchEndedCommand;
        public Command MinTempTouchEndedCommand
        {
            get
            {
                return _minTempTouchEndedCommand ?? (_minTempTouchEndedCommand = new Command(() =>
                {
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendMinTempMessage());
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _maxTempTouchEndedCommand;
        public Command MaxTempTouchEndedCommand
        {
            get
            {
                return _maxTempTouchEndedCommand ?? (_maxTempTouchEndedCommand = new Command(() =>
                {
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendMaxTempMessage());
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _hystersisTempTouchEndedCommand;
        public Command HystersisTempTouchEndedCommand
        {
            get
            {
                return _hystersisTempTouchEndedCommand ?? (_hystersisTempTouchEndedCommand = new Command(() =>
                {
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendHysteresisTempMessage());
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _minMinutesNumberHystTouchEndedCommand;
        public Command MinMinutesNumberHystTouchEndedCommand
        {
            get
            {
                return _minMinutesNumberHystTouchEndedCommand ?? (_minMinutesNumberHystTouchEndedCommand = new Command(() =>
                {
                    // Uses the hysteresis minutes message, distinct from the PI minimum minutes
                    // message above.
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendMinMinutesHysteresisMessage());
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _hysteresisValvaBoilerTouchEndedCommand;
        public Command HysteresisValvaBoilerTouchEndedCommand
        {
            get
            {
                return _hysteresisValvaBoilerTouchEndedCommand ?? (_hysteresisValvaBoilerTouchEndedCommand = new Command(() =>
                {
                    // The valve-boiler hysteresis has its own message type, separate from the
                    // temperature hysteresis one.
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendValveBoilerHystMessage());
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _piIntervalLengthTouchEndedCommand;
        public Command PiIntervalLengthTouchEndedCommand
        {
            get
            {
                return _piIntervalLengthTouchEndedCommand ?? (_piIntervalLengthTouchEndedCommand = new Command(() =>
                {
                    // Queues two messages in this order: the minimum PI minutes first, then the
                    // interval length itself.
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendMinMinutesNumberPiMessage());
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendPiIntervalLengthMessage());
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _piBandwidthTouchEndedCommand;
        public Command PiBandwidthTouchEndedCommand
        {
            get
            {
                return _piBandwidthTouchEndedCommand ?? (_piBandwidthTouchEndedCommand = new Command(() =>
                {
                    // PI bandwidth and temperature correction are queued alone, unlike the
                    // interval length, which brings the minimum minutes along.
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendPiBandwidthMessage());
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _tempCorrectionTouchEndedCommand;
        public Command TempCorrectionTouchEndedCommand
        {
            get
            {
                return _tempCorrectionTouchEndedCommand ?? (_tempCorrectionTouchEndedCommand = new Command(() =>
                {
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendTempCorrectionMessage());
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _keepingTempTouchEndedCommand;
        public Command KeepingTempTouchEndedCommand
        {
            get
            {
                return _keepingTempTouchEndedCommand ?? (_keepingTempTouchEndedCommand = new Command(() =>
                {
                    // Queues only the keeping-temperature constant; no zone model is saved or
                    // changed here.
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendKeepingTempMessage());
                }, () =>
                {
                    return true;
                }));
            }
        }

        /// <summary>
        /// Static and mutable, so the two language codes are shared by every instance and any
        /// change to the list is seen everywhere.
        /// </summary>
        public static List<string> LanguagesPickerItems = new List<string>{"en","cs"};

        private Command _goToWifiSettingsCommand;
        public Command GoToWifiSettingsCommand
        {
            get
            {
                return _goToWifiSettingsCommand ?? (_goToWifiSettingsCommand = new Command(() =>
                {
                    // The command does not check CanGoToWifiSettings; its can-execute is always
                    // true, so running it on any idiom navigates.
                    CurrentApp.NavigationManager.NavigateToView(new NavigationItem(typeof(WifiEtherStack)), true, false);
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _resetOperationTimeCommand;
        public Command ResetOperationTimeCommand
        {
            get
            {
                // Bit 2 of the connected-by byte asks the device to reset the operation hours.
                return _resetOperationTimeCommand ?? (_resetOperationTimeCommand = new Command(() =>
                {
                    // Nothing here flushes the queue; the reset and the three reads wait until a
                    // later send, for example the one GetCurrentState triggers.
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendConnectedByType(shouldResetOperationHours: true));
                    // Read back after the reset, so the zones, pump and boiler show the new times.
                    MessagesWaitingToBeSendManager.GetInstance().AddMessages(new MessageBase[] { new GetAllZonesOperationHoursHighMessage(), new GetAllZonesOperationHoursLowMessage(), new GetAllZonesOperationMinutesMessage() });
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _factoryResetWithoutWiFiModuleCommand;
        public Command FactoryResetWithoutWiFiModuleCommand
        {
            get
            {
                // Keeps the network settings, so only the connected device is reset.
                return _factoryResetWithoutWiFiModuleCommand ?? (_factoryResetWithoutWiFiModuleCommand = new Command(async () =>
                {
                    // The dialog awaits the user's choice; nothing is sent unless it returns true
                    // (Yes), so cancelling leaves the device and connection untouched.
                    if (await DialogsManager.ShowOkCancelMeesage(SharedStrings.FactoryResetButtonText, SharedStrings.FactoryResetConfirmNoWifiModuleReset,
                        default(DialogsManager.DialogType), SharedStrings.Yes, SharedStrings.No))
                    {
                        // Unlike the other commands, this message bypasses the queue and goes
                        // straight through DataSenderManager, with a callback for its result.
                        await CurrentApp.DataSenderManager.SendMessage(new FactoryResetMessage(true, false), async callbackData =>
                        {
                            if (!callbackData.IsError)
                            {
                                DialogsManager.ShowSuccess(SharedStrings.Ok);
                            }
                            // Disconnect runs whether or not the reply was an error; only the
                            // success dialog depends on IsError.
                            await CurrentApp.DataSenderManager.Disconnect(false);
                        });
                    }
                }, () =>
                {
                    return true;
                }));
            }
        }

        /// <summary>
        /// Does nothing beyond the base constructor; every command is built lazily, so construction
        /// queues no messages.
        /// </summary>
        public ConstSettingsViewModel() : base()
        {
        }
    }
}
