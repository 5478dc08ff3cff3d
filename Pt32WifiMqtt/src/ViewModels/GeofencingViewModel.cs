/*
 * Manages the geofence settings of the selected device. It tracks unsaved edits with a flag,
 * pushes changes to the server, passes the device to GeofenceManager, and starts or stops that
 * manager. Radius and usage edits only set WasGeofenceDataChanged. Touch-end and activation
 * commands run SaveGeofenceConfigCommand, which saves only when the flag is set, and then queue a
 * message for the thermostat. SaveGeofence is shared by that command and the current-position
 * command, and it clears the flag only after every step succeeds. After starting or stopping, both
 * visibility properties are re-raised, because they read the manager's state on each get.
 */
using System;
using System.Threading.Tasks;
using Pt32WifiMqtt.AppSpecificProtocol;
using Pt32WifiMqtt.AppSpecificProtocol.Messages.ConstantMessages.SendingData;
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.Helpers;
using SharedProjectQuamemex.Abstraction;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.AppWidthDataHelpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Pt32WifiMqtt.ViewModels
{
    public class GeofencingViewModel : Pt32ViewModelBase
    {
        /// <summary>
        /// Set by IsUsingGeofenceOnTheDeviceChangedCommand and SaveRadiusCommand, and cleared only
        /// at the end of a successful SaveGeofence.
        /// </summary>
        private bool _wasGeofenceDataChanged;

        public bool WasGeofenceDataChanged
        {
            get
            {
                return _wasGeofenceDataChanged;
            }

            set
            {
                Set(ref _wasGeofenceDataChanged, value);
            }
        }

        public GeofencingViewModel()
        {
        }

        /// <summary>
        /// If GetInstance() returns null, both properties are false. Here null == false fails, and
        /// below the ?? operator turns null into false.
        /// </summary>
        public bool IsActivateButtonVisible => GeofenceManager.GetInstance()?.GetIsRunning() == false;
        public bool IsDeactivateButtonVisible => GeofenceManager.GetInstance()?.GetIsRunning() ?? false;
        public ComProtocolConfig ComProtocolConfig => ComProtocolConfig.Instance;

        private Command _activateGeofenceTempChangedCommand;
        public Command ActivateGeofenceTempChangedCommand
        {
            get
            {
                return _activateGeofenceTempChangedCommand ?? (_activateGeofenceTempChangedCommand = new Command(() =>
                {
                    // Execute starts the async save without awaiting it, so the message below can
                    // be queued before the server update finishes.
                    SaveGeofenceConfigCommand.Execute(null);

                    // The status message carries the current IsGeofenceTempActivated value, where
                    // the first page always passes false.
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(MessagesHelper.GetSendThermStatusMessage(ComProtocolConfig.Instance.IsGeofenceTempActivated), true);
                },
                () =>
                {
                    return true;
                }));
            }
        }

        private Command _geofenceTouchEndedCommand;
        public Command GeofenceTouchEndedCommand
        {
            get
            {
                return _geofenceTouchEndedCommand ?? (_geofenceTouchEndedCommand = new Command(() =>
                {
                    SaveGeofenceConfigCommand.Execute(null);
                    // Same save-then-queue order as above, but queues the geofence temperature
                    // message instead of the status.
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendGeofenceTempMessage(), true);
                },
                () =>
                {
                    return true;
                }));
            }
        }

        private Command _deactivateGeofenceServiceCommand;
        public Command DeactivateGeofenceServiceCommand
        {
            get
            {
                return _deactivateGeofenceServiceCommand ?? (_deactivateGeofenceServiceCommand = new Command(async () =>
                {
                    // The overlay is hidden only after Stop completes. The visibility properties
                    // are then re-raised so the buttons follow the manager's new state.
                    DialogsManager.MyShowLoading(SharedStrings.Working);
                    await GeofenceManager.GetInstance().Stop();
                    DialogsManager.MyHideLoading();
                    RaisePropertyChanged(nameof(IsActivateButtonVisible));
                    RaisePropertyChanged(nameof(IsDeactivateButtonVisible));
                },
                () =>
                {
                    return true;
                }));
            }
        }

        private async Task SaveGeofence()
        {
            try
            {
                // Position, id and radius come from AppWidthDataNotGen.SelectedDevice, while
                // IsUsingGeofence comes from Pt32AppWidthDataNotGen.SelectedDevice.
                await HttpClientMethodsHelper.UpdateGeofence(new WebModels.Dtos.Requests.Device.UpdateGeofenceRequest()
                {
                    Longitude = Pt32Data.AppWidthDataNotGen.SelectedDevice.Longitude,
                    Latitude = Pt32Data.AppWidthDataNotGen.SelectedDevice.Latitude,
                    DeviceId = Pt32Data.AppWidthDataNotGen.SelectedDevice.DeviceId,
                    Radius = Pt32Data.AppWidthDataNotGen.SelectedDevice.Radius,
                    IsUsingGeofence = Pt32Data.Pt32AppWidthDataNotGen.SelectedDevice.IsUsingGeofence
                });
                // Runs only after the server update returns. It refreshes the users' device list
                // and hands GeofenceManager a new DeviceModelBase filled from the selected device
                // by CopyTo.
                UsersDevicesHelper.UpdateUsersDevicesFromSelectedDevice();
                var dev = new DeviceModelBase();
                Pt32Data.Pt32AppWidthDataNotGen.SelectedDevice.CopyTo(dev, true);
                await GeofenceManager.GetInstance().AddOrUpdateGeofence(dev, true);

                WasGeofenceDataChanged = false;
            }
            catch
            {
                // Any exception in these steps shows a generic error and leaves
                // WasGeofenceDataChanged true, so the next SaveGeofenceConfigCommand tries again.
                DialogsManager.ShowError(SharedStrings.Error);
            }
        }

        private Command _saveGeofenceConfigCommand;
        public Command SaveGeofenceConfigCommand
        {
            get
            {
                return _saveGeofenceConfigCommand ?? (_saveGeofenceConfigCommand = new Command(async () =>
                {
                    // Repeated touch-end events without edits send no update.
                    if (!WasGeofenceDataChanged)
                    {
                        return;
                    }

                    await SaveGeofence();
                },
                () =>
                {
                    return true;
                }));
            }
        }

        private Command _setCurrentPositionCommand;
        public Command SetCurrentPositionCommand
        {
            get
            {
                return _setCurrentPositionCommand ?? (_setCurrentPositionCommand = new Command(async () =>
                {
                    try
                    {
                        var selectOption = await DialogsManager.ShowOkCancelMeesage(SharedStrings.Confirm, Pt32WifiStrings.SetCurrentPosition + " ?", DialogsManager.DialogType.Info, SharedStrings.Ok, SharedStrings.Cancel);
                        if (!selectOption)
                        {
                            return;
                        }

                        DialogsManager.MyShowLoading(SharedStrings.Working);

                        // Waits at most 10 seconds for a fix at default accuracy. A null result
                        // shows the GPS error and leaves the stored coordinates unchanged.
                        var request = new GeolocationRequest(GeolocationAccuracy.Default, TimeSpan.FromSeconds(10));
                        var location = await Geolocation.GetLocationAsync(request);

                        DialogsManager.MyHideLoading();

                        if (location != null)
                        {
                            Pt32Data.AppWidthDataNotGen.SelectedDevice.Latitude = location.Latitude;
                            Pt32Data.AppWidthDataNotGen.SelectedDevice.Longitude = location.Longitude;

                            // Calls SaveGeofence directly, bypassing the flag check in
                            // SaveGeofenceConfigCommand, since new coordinates were just written.
                            await SaveGeofence();
                            DialogsManager.ShowToast(Pt32WifiStrings.LocationSaved);
                        }
                        else
                        {
                            DialogsManager.ShowError(Pt32WifiStrings.ErrorFindingGPS);
                        }
                    }
                    catch
                    {
                        // Exceptions from the dialog or the location request land here, and the
                        // overlay is hidden in case it is still shown.
                        DialogsManager.ShowError(Pt32WifiStrings.ErrorFindingGPS);
                        DialogsManager.MyHideLoading();
                    }
                },
                () =>
                {
                    return true;
                }));
            }
        }

        private Command _isUsingGeofenceOnTheDeviceChangedCommand;
        public Command IsUsingGeofenceOnTheDeviceChangedCommand
        {
            get
            {
                return _isUsingGeofenceOnTheDeviceChangedCommand ?? (_isUsingGeofenceOnTheDeviceChangedCommand = new Command(() =>
                {
                    // Only marks the data as changed; the server update waits for
                    // SaveGeofenceConfigCommand.
                    WasGeofenceDataChanged = true;
                },
                () =>
                {
                    return true;
                }));
            }
        }

        private Command _SaveRadiusCommand;
        public Command SaveRadiusCommand
        {
            get
            {
                return _SaveRadiusCommand ?? (_SaveRadiusCommand = new Command(() =>
                {
                    WasGeofenceDataChanged = true;
                },
                () =>
                {
                    return true;
                }));
            }
        }

        private Command _activateGeofenceServiceCommand;
        public Command ActivateGeofenceServiceCommand
        {
            get
            {
                return _activateGeofenceServiceCommand ?? (_activateGeofenceServiceCommand = new Command(async () =>
                {
                    try
                    {
                        DialogsManager.MyShowLoading(SharedStrings.Working);

                        // Waits up to 20 seconds. When FeatureNotEnabledException is thrown, the
                        // GPS error is shown and the command returns before the manager is
                        // started.
                        var request = new GeolocationRequest(GeolocationAccuracy.Default, TimeSpan.FromSeconds(20));
                        var location = await Geolocation.GetLocationAsync(request);

                        DialogsManager.MyHideLoading();
                    }
                    catch (FeatureNotEnabledException)
                    {
                        DialogsManager.MyHideLoading();
                        DialogsManager.ShowError(Pt32WifiStrings.ErrorFindingGPS);
                        return;
                    }
                    catch
                    {
                        // Any other exception shows a generic error but falls through, so the
                        // geofence data is still set and the manager started.
                        DialogsManager.MyHideLoading();
                        DialogsManager.ShowError(SharedStrings.Error);
                    }

                    // Geofence data is set before Start, and the visibility properties are raised
                    // after it so the buttons reflect the running state.
                    Pt32WifiMqtt.Helpers.GeofenceHelper.SetGeofenceDataFromUser(false);
                    await GeofenceManager.GetInstance().Start();
                    RaisePropertyChanged(nameof(IsActivateButtonVisible));
                    RaisePropertyChanged(nameof(IsDeactivateButtonVisible));
                },
                () =>
                {
                    return true;
                }));
            }
        }
    }
}
