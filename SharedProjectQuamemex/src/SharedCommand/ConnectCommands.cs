/*
 * Exposes shared static commands for logout, removing a user from a device, changing the password
 * and opening the password reset page. Each command is built on first access and reused after
 * that, and every CanExecute returns true. Server calls run before local changes, so a failed
 * request goes to HttpClientManager.ProcessHttpException and leaves local state as it was.
 */
using System;
using System.Collections.Generic;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.ViewModels;
using WebModels;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SharedProjectQuamemex.SharedCommand
{
    public class ConnectCommands
    {
        static AppBase CurrentApp => (AppBase)Xamarin.Forms.Application.Current;

        private static Command _disconnectFromMqttServerCommand;
        /// <summary>
        /// Marks the selected user as logged out, then runs UsingServerViewModel's NoPressedCommand
        /// with false.
        /// </summary>
        public static Command DisconnectFromMqttServerCommand => _disconnectFromMqttServerCommand ?? (_disconnectFromMqttServerCommand = new Command(() =>
        {
            var c = new UsingServerViewModel();
            CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn = false;
            c.NoPressedCommand.Execute(false);
        }, () =>
        {
            return true;
        }));

        private static Command<UserModelApplication> _removeUserFromDeviceCommand;
        /// <summary>
        /// Asks for confirmation, with wording that depends on whether the target is the selected
        /// user. It then unpairs the user from the selected device on the server and removes them
        /// from AnotherUsers. If the target is the selected user, it also logs them out and
        /// disconnects.
        /// </summary>
        public static Command<UserModelApplication> RemoveUserFromDeviceCommand => _removeUserFromDeviceCommand ?? (_removeUserFromDeviceCommand = new Command<UserModelApplication>(async (param) =>
        {
            try
            {
                var currentApp = (AppBase) Xamarin.Forms.Application.Current;
                if (param == null)
                    return;

                string message = SharedStrings.RemoveAnotherUserFromDeviceConfirm;

                if (param == currentApp.AppWidthDataBaseNotGeneric.SelectedUser)
                    message = SharedStrings.RemoveSelectedUserFromDeviceConfirm;

                bool answer = await DialogsManager.ShowOkCancelMeesage(SharedStrings.Confirm, message, DialogsManager.DialogType.Error);

                if (answer == true)
                {
                    // If the unpair request throws, the local list and login state are not
                    // changed.
                    await HttpClientManager.GetInstance().UnpairUserDevice(new WebModels.Dtos.BothWays.UserDeviceDto() { UserId = param.Id, DeviceId = currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceId });
                    currentApp.AppWidthDataBaseNotGeneric.SelectedUser?.AnotherUsers?.Items.Remove(param);
                    DialogsManager.ShowSuccess(SharedStrings.Ok);

                    // Reference comparison; the same check as above decides whether the current
                    // session ends.
                    if (param == currentApp.AppWidthDataBaseNotGeneric.SelectedUser)
                    {
                        currentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn = false;
                        await currentApp.DataSenderManager.Disconnect(true);
                    }
                }
            }
            catch (System.Exception ex)
            {
                HttpClientManager.ProcessHttpException(ex);
            }

        }, (param) =>
        {
            return true;
        }));

        private static Command<UserModelApplication> _changePasswordCommand;
        /// <summary>
        /// The change applies to SelectedUser, whatever parameter the command receives.
        /// </summary>
        public static Command<UserModelApplication> ChangePasswordCommand => _changePasswordCommand ?? (_changePasswordCommand = new Command<UserModelApplication>(async (param) =>
        {
            try
            {
                var currentApp = (AppBase) Xamarin.Forms.Application.Current;

                var aw = await DialogsManager.PromptAsync(SharedStrings.ChangePassword, "", SharedStrings.Password, DialogsManager.DialogType.Info);
                // A cancelled or empty prompt stops here. Anything shorter than 8 characters, such
                // as a 7-character entry, gets the requirement error and is not sent.
                if (string.IsNullOrEmpty(aw))
                    return;

                if (aw.Length < 8)
                {
                    DialogsManager.ShowError(SharedStrings.PasswordRequirment);
                    return;
                }

                // The local password is set only after the server took it, so a failed request
                // leaves the local value as it was.
                await HttpClientManager.GetInstance().ChangePassword(new WebModels.Dtos.Requests.ChangePasswdRequest() { UserId = currentApp.AppWidthDataBaseNotGeneric.SelectedUser.Id, NewPassword = aw });
                currentApp.AppWidthDataBaseNotGeneric.SelectedUser.Password = aw;
                DialogsManager.ShowSuccess(SharedStrings.Ok);
            }
            catch (System.Exception ex)
            {
                HttpClientManager.ProcessHttpException(ex);
            }

        }, (param) =>
        {
            return true;
        }));

        private static Command _forgotPasswordCommand;
        public static Command ForgotPasswordCommand => _forgotPasswordCommand ?? (_forgotPasswordCommand = new Command(async() =>
        {
            // Opens the system browser at the server's base URL with the reset path appended.
            await Browser.OpenAsync(ServerConstants.BaseUrl + "/api/Auth/forgotPassword");
        }, () =>
        {
            return true;
        }));
    }
}
