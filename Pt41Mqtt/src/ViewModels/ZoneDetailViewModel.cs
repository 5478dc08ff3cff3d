/*
 * Handles edits to the zone held in AppData.SelectedProgramForEditing. Each command queues the
 * device messages that match the change, and several of them also save the zone through the zone
 * repository. Temperature changes go through SendSelectedZone, which picks manual or automatic
 * temperature messages from the zone's mode. No command sends the queue itself; the messages wait
 * in the shared MessagesWaitingToBeSendManager, and every can-execute delegate returns true.
 */
using Pt41Mqtt.AppSpecificProtocol.Messages.SendingData;
using Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData;
using Pt41Mqtt.Data;
using Pt41Mqtt.Domain;
using Pt41Mqtt.Repository;
using Pt41Mqtt.Views;
using SharedProjectQuamemex.Abstraction;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.NavigationHelpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData;
using SharedProjectQuamemex.Repositories;
using SharedProjectQuamemex.RepositoriesAsync;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators;
using SharedProjectQuamemex.Views;
using SQLite;
using System;
using WebModels;
using Xamarin.Forms;

namespace Pt41Mqtt.ViewModels
{
    public class ZoneDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// The zone argument is not used; the bound comes from the zone selected for editing. For
        /// example, a zone with keeping temperature enabled gets 3, and any other zone gets
        /// ComProtocolConfig's TempRangeMin.
        /// </summary>
        public double GetMinTemp(ZoneModel zone)
        {
            if (!CurrentApp.AppData.SelectedProgramForEditing.IsTempManagedByKeepingTemp)
            {
                return ComProtocolConfig.Instance.TempRangeMin;
            }
            else
            {
                return 3;
            }
        }

        private Command _tappedOnEnabledGraphCommand;
        public Command TappedOnEnabledGraphCommand
        {
            get
            {
                return _tappedOnEnabledGraphCommand ?? (_tappedOnEnabledGraphCommand = new Command(() =>
                {
                    // Opens the program detail view over the zones list by type; no message is
                    // queued.
                    CurrentApp.NavigationManager.NavigateToView(new NavigationItem(typeof(ZonesMainListScroll), typeof(ProgramDetailView)), false, false);
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _zoneDevTypeChangedCommand;
        public Command ZoneDevTypeChangedCommand
        {
            get
            {
                return _zoneDevTypeChangedCommand ?? (_zoneDevTypeChangedCommand = new Command(async () =>
                {
                    // The flags message is queued before the save is awaited, so it is in the
                    // queue even if saving fails.
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendAllZonesFlagsMessage());
                    await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemAsync(CurrentApp.AppData.SelectedProgramForEditing);

                }, () =>
                {
                    return true;
                }));
            }
        }

        /// <summary>
        /// Manual mode queues only the manual temperatures; automatic mode queues the automatic
        /// temperatures and then a tenths-flags read, in that order.
        /// </summary>
        private void SendSelectedZone()
        {
            //send the value
            if (CurrentApp.AppData.SelectedProgramForEditing.IsManuMode)
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendAllZonesManuTempMessage());
            }
            else
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendAllZonesAutoTempMessage());
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(new GetAllZonesTenthsFlagsMessage());
            }
        }

        private Command _temeperatureSetEndedCommand;
        public Command TemeperatureSetEndedCommand
        {
            get
            {
                return _temeperatureSetEndedCommand ?? (_temeperatureSetEndedCommand = new Command(async () =>
                {
                    // Zones whose temperature is managed by keeping temperature are neither sent
                    // nor saved when the temperature control is released.
                    if (CurrentApp.AppData.SelectedProgramForEditing.IsTempManagedByKeepingTemp)
                    {
                        return;
                    }

                    SendSelectedZone();
                    await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemAsync(CurrentApp.AppData.SelectedProgramForEditing);
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _isOnChangedCommand;
        public Command IsOnChangedCommand
        {
            get
            {
                return _isOnChangedCommand ?? (_isOnChangedCommand = new Command(async () =>
                {
                    // Toggling on or off queues the flags message and saves the zone, the same
                    // pair as the device-type change.
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendAllZonesFlagsMessage());
                    await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemAsync(CurrentApp.AppData.SelectedProgramForEditing);
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _isManuChangedCommand;
        public Command IsManuChangedCommand
        {
            get
            {
                return _isManuChangedCommand ?? (_isManuChangedCommand = new Command(async () =>
                {
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendAllZonesFlagsMessage());
                    // When the zone leaves manual mode it is saved, then its automatic
                    // temperatures are queued, and the save below runs again; in manual mode only
                    // that one save happens.
                    if (!CurrentApp.AppData.SelectedProgramForEditing.IsManuMode)
                    {
                        await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemAsync(CurrentApp.AppData.SelectedProgramForEditing);
                        MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendAllZonesAutoTempMessage());
                    }
                    await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemAsync(CurrentApp.AppData.SelectedProgramForEditing);

                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _minusPressedCommand;
        public Command MinusPressedCommand
        {
            get
            {
                return _minusPressedCommand ?? (_minusPressedCommand = new Command(() =>
                {
                    // Steps down by 0.5 only while the result stays at or above TempRangeMin; for
                    // example, with a minimum of 5 and DesiredTemp 5.0, 4.5 fails the check and
                    // the value stays 5.0.
                    if (CurrentApp.AppData.SelectedProgramForEditing.DesiredTemp - 0.5 >= ComProtocolConfig.Instance.TempRangeMin)
                    {
                        CurrentApp.AppData.SelectedProgramForEditing.DesiredTemp -= 0.5;
                    }

                    // The message is queued even when the step was refused, and nothing is saved
                    // here.
                    SendSelectedZone();
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _plusPressedCommand;
        public Command PlusPressedCommand
        {
            get
            {
                return _plusPressedCommand ?? (_plusPressedCommand = new Command(() =>
                {
                    // Mirror of the minus step against TempRangeMax; for example, with a maximum
                    // of 30, 29.5 becomes 30.0 and a further press leaves 30.0 unchanged.
                    if (CurrentApp.AppData.SelectedProgramForEditing.DesiredTemp + 0.5 <= ComProtocolConfig.Instance.TempRangeMax)
                    {
                        CurrentApp.AppData.SelectedProgramForEditing.DesiredTemp += 0.5;
                    }

                    // As with minus, the zone is queued even when at the limit, and the edit is
                    // not saved to the repository.
                    SendSelectedZone();
                }, () =>
                {
                    return true;
                }));
            }
        }
    }
}
