/*
 * Backs the user detail screen: editing, deleting, logging out, adding another user, switching the
 * active device and showing the push-notification (FCM) buttons. All commands work on the shared
 * state in CurrentApp.AppWidthDataBaseNotGeneric, mainly SelectedUser, SelectedUserForEditing and
 * SelectedDevice. Switching devices runs in a fixed order: end configuration on the current link,
 * overwrite SelectedDevice, reload users, recompute the admin flag, arm an MQTT reconnect if
 * needed, then disconnect. After each FCM register or unregister call completes, the button flags
 * are recomputed.
 */
using System;
using System.Threading.Tasks;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.EventDrivenDataSenders;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using SharedProjectQuamemex.Views;
using WebModels.Enums;
using Xamarin.Forms;
using static SharedProjectQuamemex.Helpers.DialogsManager;

namespace SharedProjectQuamemex.ViewModels
{
    public class UserDetailViewModel : ViewModelBaseForSharedProject
    {
		/// <summary>
		/// Each command is built on first read and cached in its backing field, so every binding
		/// gets the same instance.
		/// </summary>
		Command _editUserCommand;
		public Command EditUserCommand => _editUserCommand ?? (_editUserCommand = new Command((Action)(() =>
		{
            // CopyTo is called from SelectedUser into SelectedUserForEditing before navigating, so
            // the edit view opens on the editing object filled from the current user.
            CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.CopyTo(CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing);
            CurrentApp.NavigationManager.NavigateToView(typeof(SettingsViewBase), typeof(EditUserScrollView), false, false);
		}), () => true));

        Command _keepUserLoggedChangedCommand;
        public Command KeepUserLoggedChangedCommand => _keepUserLoggedChangedCommand ?? (_keepUserLoggedChangedCommand = new Command((Action)(() =>
        {
            // Runs the KeepUserLoggedChangedCommand of a new LoginInitialUserViewModel instead of
            // logic of its own; that instance is not kept afterwards.
            new LoginInitialUserViewModel().KeepUserLoggedChangedCommand.Execute(null);
		})));

		Command _deleteSelectedUserCommand;
        public Command DeleteSelectedUserCommand => _deleteSelectedUserCommand ?? (_deleteSelectedUserCommand = new Command((Action)(async () =>
		{
             // A cancel (false) returns before the loading indicator is shown, so nothing needs
             // hiding.
             var result = await DialogsManager.ShowOkCancelMeesage(SharedStrings.Confirm, SharedStrings.DeleteConfirmText, DialogType.Error);
             if (!result)
             {
                 return;
             }
            try
            {
                // The indicator is shown inside the try, so the finally hides it on every exit: an
                // error return, success, or an exception.
                DialogsManager.MyShowLoading(SharedStrings.Working);
                var deleteTask = HttpClientManager.GetInstance().DeleteUser(CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.Id);
                var resp = await deleteTask;
                // On a server error the user stays logged in and connected. Only a successful
                // delete goes on to log out and disconnect.
                if (resp.IsError)
                {
                    DialogsManager.ShowError(resp.ErrorMessage);
                    return;
                }
                else
                {
                    DialogsManager.ShowSuccess(SharedStrings.Ok);
                }
                // These are the same two steps as LogoutCommand, in the same order.
                CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn = false;
                await CurrentApp.DataSenderManager.Disconnect(true);
            }
            catch(Exception e)
            {
                // Exceptions from either the HTTP call or the disconnect are handled here.
                HttpClientManager.ProcessHttpException(e);
            }
            finally
            {
                DialogsManager.MyHideLoading();
            }
		}), () => true));

		Command _addAnotherUserCommand;
		public Command AddAnotherUserCommand => _addAnotherUserCommand ?? (_addAnotherUserCommand = new Command((Action)(() =>
		{
            // The add-user flow starts from a blank editing object and password check. The false
            // flag marks this as adding another user; UsingServerViewModel sets it to true for
            // first registration.
            CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.ClearValues();
            CurrentApp.AppWidthDataBaseNotGeneric.PasswordVerify = "";
            CurrentApp.AppWidthDataBaseNotGeneric.IsRegisteringFirstNotAddingAnotherUser = false;
            CurrentApp.NavigationManager.NavigateToView(typeof(HaveAccountView), false);
		}), () => true));

        Command _logoutCommand;
        public Command LogoutCommand => _logoutCommand ?? (_logoutCommand = new Command((Action)(async () =>
        {
            // The user is marked logged out before the disconnect is awaited.
            CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn = false;
            await CurrentApp.DataSenderManager.Disconnect(true);
		}), () => true));

		Command _selectDevicePressedCommand;
		public Command SelectDevicePressedCommand => _selectDevicePressedCommand ?? (_selectDevicePressedCommand = new Command((Action)(async () =>
		{
			// Lists the user's devices labelled by Name. A null result means the sheet was
			// dismissed, and the current device is kept.
			var newSelectedDevice = await DialogsManager.DisplayActionSheet(SharedStrings.Device, CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.UsersDevices, (arg) => arg.Name);
            if(newSelectedDevice == null)
            {
                return;
            }
            await AnotherDeviceSelected(newSelectedDevice.Data);
		}), () => true));

		/// <summary>
		/// Does nothing for null or for a device whose UniqueIdentifier matches the current
		/// SelectedDevice. Otherwise the steps below run in order; no callback is passed for
		/// EndConfigurationMessage, so its reply is not handled.
		/// </summary>
		public async Task AnotherDeviceSelected(Models.DeviceModelBase selectedDevice)
		{
            if(selectedDevice != null)
            {
                if(selectedDevice.UniqueIdentifier == CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.UniqueIdentifier)
                {
                    return;
                }
                // Sent before SelectedDevice is overwritten, so it goes over the link that is
                // still open to the old device.
                await CurrentApp.DataSenderManager.SendMessage(
                    new EndConfigurationMessage(),
                    null);

                selectedDevice.CopyTo(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice, true);
                await HttpClientMethodsHelper.LoadAnotherUsersToSelectedUser();
                // Example: SelectedUser.Id 5 with AdminId 5 gives IsAdmin true; any other id gives
                // false.
                CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsAdmin = CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.Id == selectedDevice.AdminId;
                // A reconnect is armed only when a device is connected through MQTT. The action
                // clears itself first, so it runs once, then connects through the MQTT sender
                // singleton.
                if (ComProtocolConfig.Instance.IsAnyDeviceConnected && CurrentApp.DataSenderManager.DataSender.InnerDataSender is MqttDataSender)
                {
                    DataSenderManager.ActionToBeDoneAfterDisconnected = async () =>
                    {
                        DataSenderManager.ActionToBeDoneAfterDisconnected = null;
                        await CurrentApp.DataSenderManager.Connect(
                            false, 
                            false, 
                            SharedProjectQuamemex.EventDrivenDataSenders.MqttDataSender.GetInstance(),
                            true,
                            true);
                    };
                }
                // The disconnect runs for every newly chosen device; with MQTT it is followed by
                // the action armed above.
                await CurrentApp.DataSenderManager.DataSender.DisconnectConnection();
            }
		}

        /// <summary>
        /// Backing fields for the two FCM buttons. Changes go through the base class's Set, so
        /// bindings are notified.
        /// </summary>
        bool _IsFcmRegisterButtonVisible;

        public bool IsFcmRegisterButtonVisible
        {
            get
            {
                return _IsFcmRegisterButtonVisible;
            }
            set
            {
                Set(ref _IsFcmRegisterButtonVisible, value);
            }
        }
        bool _IsFcmUnregisterButtonVisible;

        public bool IsFcmUnregisterButtonVisible
        {
            get
            {
                return _IsFcmUnregisterButtonVisible;
            }
            set
            {
                Set(ref _IsFcmUnregisterButtonVisible, value);
            }
        }

        /// <summary>
        /// isRegistered is read on the calling thread, and the bound flags are set on the main
        /// thread. Both buttons stay hidden unless the app has ValmeTixRemoteWithSpi and runs on
        /// Android or iOS. When GetIsFirmwareHigherOrEqual(..., 17, 20) is false, neither branch
        /// runs and the flags keep their previous values.
        /// </summary>
        public void ActualiseFcmButtonsVisibility()
        {
            var isRegistered = SharedProjectQuamemex.Services.FcmService.GetIsRegisteredForThisDevice();
            Device.BeginInvokeOnMainThread(() =>
            {
                if (!CurrentApp.AppSpecificData.DeviceTypesInTheApp.Contains(DeviceType.ValmeTixRemoteWithSpi) ||
                (Device.RuntimePlatform != Device.Android && Device.RuntimePlatform != Device.iOS))
                {
                    IsFcmRegisterButtonVisible = false;
                    IsFcmUnregisterButtonVisible = false;
                }
                else if(FirmwareVersionHelper.GetIsFirmwareHigherOrEqual(CurrentApp.AppSpecificData.AppWidthDataNotGen.SelectedDevice.FirmwareVersion, 17, 20))
                {
                    // Exactly one button shows here. Example: isRegistered true hides Register and
                    // shows Unregister.
                    IsFcmRegisterButtonVisible = !isRegistered;
                    IsFcmUnregisterButtonVisible = isRegistered;
                }
            });
        }

        /// <summary>
        /// Both FCM commands await the service call before recomputing visibility, so the buttons
        /// reflect the new registration.
        /// </summary>
        Command _registerForFcmCommand;

        public Command RegisterForFCMCommand => _registerForFcmCommand ?? (_registerForFcmCommand = new Command((Action)(async () =>
        {
            await SharedProjectQuamemex.Services.FcmService.AddOrUpdateFcmTokenOfRegisteredUser();
            ActualiseFcmButtonsVisibility();
        }), () => true));

        Command _unregisterFcmCommand;

        public Command UnregisterFcmCommand => _unregisterFcmCommand ?? (_unregisterFcmCommand = new Command((Action)(async () =>
        {
            await SharedProjectQuamemex.Services.FcmService.RemoveFcmTokenOfRegisteredUser();
            ActualiseFcmButtonsVisibility();
        }), () => true));
    }
}
