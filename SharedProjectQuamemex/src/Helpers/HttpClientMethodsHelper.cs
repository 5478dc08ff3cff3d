/*
 * Runs account and device workflows on top of HttpClientManager and writes the server's results
 * back into shared app state in AppWidthDataBaseNotGeneric: SelectedUser, SelectedUserForEditing
 * and SelectedDevice. Most methods pass a single call through. The rest update that state, reload
 * device and user lists, or chain several steps. LoginSelectedUserForEditingAndPairWithDevice is
 * the main chain: login, an optional token hand-over, device registration, pairing, reloading the
 * other users, navigation and, after a first registration, an MQTT connection. Exceptions from the
 * HTTP layer are not caught here and reach the caller.
 */
using TelmeNo.Contract.Requests;
using TelmeNo.Contract.Responses;
using Plugin.Connectivity;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.WebExeption;
using SharedHelpers.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WebModels;
using WebModels.Dtos.BothWays;
using WebModels.Dtos.Requests;
using WebModels.Dtos.Requests.Device;
using WebModels.Legacy;
using WebModels.Models;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Helpers
{
    ///<summary>Manager for all sent http requests.</summary>
    public class HttpClientMethodsHelper
    {
        /// <summary>
        /// Read on every access, so it reflects Application.Current at that moment.
        /// </summary>
        private static Pages.AppBase CurrentApp
        {
            get { return (Pages.AppBase)Application.Current; }
        }
        ///<summary>
        /// Logs in SelectedUserForEditing, then registers the device and pairs it with the user
        /// (after a registration, or to add an existing account to the connected device).
        ///</summary>
        public static async Task LoginSelectedUserForEditingAndPairWithDevice()
        {
            // Passing true lets the login resend the confirmation email once if the account is not
            // yet verified.
            DialogsManager.MyShowLoading(SharedStrings.Login);
            await HttpClientMethodsHelper.LoginSelectedUserForEditing(true);
            // On a first registration, the edited user becomes the signed-in user. The token goes
            // onto the shared client, and the user data is copied into SelectedUser before the
            // device is registered, because RegisterSelectedDevice compares the device's admin id
            // with SelectedUser.Id. When another user is being added, the current token and
            // SelectedUser are left as they are.
            if (CurrentApp.AppWidthDataBaseNotGeneric.IsRegisteringFirstNotAddingAnotherUser)
            {
                HttpClientManager.GetInstance().TokenReached(CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.AuthToken);

                CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.CopyTo(CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser);
            }
            // The order matters: the device is registered before pairing, and pairing comes before
            // the user lists are reloaded.
            await HttpClientMethodsHelper.RegisterSelectedDevice();
            await HttpClientMethodsHelper.PairSelectedUserForEditingWithDevice();
            await HttpClientMethodsHelper.LoadAnotherUsersToSelectedUser();
            // Returns to the settings view if it is on the back stack. Otherwise the stack is
            // cleared and the default view is opened.
            if (CurrentApp.NavigationManager.IsViewInBackStack(typeof(SharedProjectQuamemex.Views.SettingsViewBase))) {
                CurrentApp.NavigationManager.BackToView(typeof(SharedProjectQuamemex.Views.SettingsViewBase), false);
            }
            else {
                CurrentApp.NavigationManager.SetBackStack(new Stack<Helpers.NavigationHelpers.NavigationItem>());
                CurrentApp.NavigationManager.NavigateToView(CurrentApp.NavigationManager.DefaultNavItem, false, false);
            }
            DialogsManager.ShowSuccess(SharedStrings.Ok);
            DialogsManager.MyHideLoading();
            // Only a first registration connects to the device, through the MQTT sender.
            if (CurrentApp.AppWidthDataBaseNotGeneric.IsRegisteringFirstNotAddingAnotherUser)
            {
                DialogsManager.MyShowLoading(SharedStrings.Connecting);
                await CurrentApp.DataSenderManager.Connect(false, false, EventDrivenDataSenders.MqttDataSender.GetInstance());
            }
        }
        ///<summary>Registers selected user for editing.</summary>
        public static async Task RegisterSelectedUserForEditing(RegisterUserRequest data)
        {
            await HttpClientManager.GetInstance().Register(data);
        }
        ///<summary>Changes name of selected device.</summary>
        public static async Task RenameDevice(string newName, int deviceId)
        {
            await HttpClientManager.GetInstance().RenameDevice(new RenameDeviceRequest(newName,deviceId));
        }
        ///<summary>Handles user not verified.</summary>
        private static async Task HandleEmailNotVerified(int statusCode)
        {
            // Any other status code returns at once.
            if (statusCode == ServerConstants.UserNotVerifiedStatusCode)
            {
                // Choosing resend asks the server to send the email again. Cancel throws
                // MyWebException, which ends the login attempt of the caller.
                if(await DialogsManager.ShowOkCancelMeesage(SharedStrings.AccountVerification,SharedStrings.EmailWasNotActivated, DialogsManager.DialogType.Info, SharedStrings.ResendEmail, SharedStrings.Cancel))
                {
                    await HttpClientManager.GetInstance().SendConfirmEmail(CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.Login);
                    await DialogsManager.ShowOkMeesage(SharedStrings.Confirm, SharedStrings.EmailSentConfirmText, DialogsManager.DialogType.Info);
                }
                else
                {
                    throw new MyWebException(SharedStrings.EmailWasNotActivated);
                }
            }
        }
        ///<summary>Logins user for editing.</summary>
        public static async Task<WebRequestResult<AuthenticationResponse>> LoginSelectedUserForEditing(bool shouldSendEmailIfNotConfirmed)
        {
            var loggedUser = await HttpClientManager.GetInstance().Login(new AuthenticationRequest(CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.Login, CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.Password));
            // On the first pass with the flag set, the confirmation email is resent without
            // asking, and the login is retried once with the flag cleared.
            if (loggedUser.StatusCode == ServerConstants.UserNotVerifiedStatusCode&& shouldSendEmailIfNotConfirmed)
            {
                await HttpClientManager.GetInstance().SendConfirmEmail(CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.Login);
                await DialogsManager.ShowOkMeesage(SharedStrings.Confirm, SharedStrings.EmailSentConfirmText, DialogsManager.DialogType.Info);
                return await LoginSelectedUserForEditing(false);
            }
            // With the flag cleared, the user is asked instead, and if they resend, the login is
            // tried again below. Each retry passes false, so the loop ends only when the status
            // changes or the user cancels.
            await HandleEmailNotVerified(loggedUser.StatusCode);
            if (loggedUser.StatusCode == ServerConstants.UserNotVerifiedStatusCode)
            {
                return await LoginSelectedUserForEditing(false);
            }

            // Reached only when the status is not the not-verified code. The server's data fills
            // SelectedUserForEditing.
            CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.LoadFromUserData(loggedUser.Data);
            CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.IsLoggedIn = true;
            return loggedUser;
        }
        ///<summary>Updates geofence of selected device.</summary>
        public static async Task UpdateGeofence(UpdateGeofenceRequest updateGeofenceRequest)
        {
            await HttpClientManager.GetInstance().UpdateGeofence(updateGeofenceRequest);
        }
        ///<summary>Registers selected device.</summary>
        public static async Task RegisterSelectedDevice()
        {
            // Copies the locally known firmware string into the field that is sent to the server.
            CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.FirmwareVersionStringFromDevice = CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.FirmwareVersionString;
            var deviceResult = await HttpClientManager.GetInstance().RegisterDevice(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice);
            // The server's device data overwrites SelectedDevice and, below, the matching entry in
            // SelectedUser's device list, so both hold the same values.
            deviceResult.Data.CopyTo(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice, true);
            var deviceInUsersDevicesList = CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.UsersDevices.FirstOrDefault(x => x.DeviceId == CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceId);
            if (deviceInUsersDevicesList != null)
            {
                deviceResult.Data.CopyTo(deviceInUsersDevicesList, true);
            }
            // The admin flag is recomputed from the returned AdminId. For example, AdminId 7 with
            // SelectedUser.Id 7 gives true.
            CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsAdmin = deviceResult.Data.AdminId == CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.Id;
        }
        ///<summary>Adds or updates fcm token of selected user.</summary>
        public static async Task<WebRequestResult<FcmData>> AddOrUpdateFCMToken(FcmData fcmData)
        {
            return await HttpClientManager.GetInstance().AddOrUpdateFcmData(fcmData);
        }
        ///<summary>Deletes fcm token of selected user.</summary>
        public static async Task DeleteFcmToken(int fcmDataId)
        {           
            await HttpClientManager.GetInstance().DeleteFcmData(fcmDataId);
        }
        ///<summary>Sends forgot password email to user.</summary>
        public static async Task UserForgotPassword(string login)
        {
            await HttpClientManager.GetInstance().ForgotPassword(login);
        }
        ///<summary>Unpairs entered user with entered device.</summary>
        public static async Task UnpairUserDevice(UserDeviceDto userDevice)
        {
            await HttpClientManager.GetInstance().UnpairUserDevice(userDevice);
            await LoadSelectedUsersDevices();
        }
        ///<summary>Pairs selected user with selected device.</summary>
        public static async Task PairSelectedUserForEditingWithDevice()
        {
            var deviceResult = await HttpClientManager.GetInstance().PairUserDevice(new UserDeviceDto
            {
                UserId = CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.Id,
                DeviceId = CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceId
            });
            // On error SelectedDevice is left as it was, but the device list is reloaded either
            // way.
            if(!deviceResult.IsError)
                deviceResult.Data.CopyTo(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice, true);
            await LoadSelectedUsersDevices();
        }
        ///<summary>Loads users devices of selected user.</summary>
        public static async Task LoadSelectedUsersDevices()
        {
            // Loads the list for SelectedUser, not SelectedUserForEditing. The old list is
            // replaced, not merged.
            var devices = await HttpClientManager.GetInstance().GetUsersDevices(CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.Id);           
            CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.UsersDevices = new List<DeviceModelBase>(devices.Data);
        }
        ///<summary>Loads another users to selected user as list and populates list in another users.</summary>
        public static async Task LoadAnotherUsersToSelectedUser()
        {
            // Removes SelectedUser from the device's users, so AnotherUsers holds only the other
            // accounts.
            var anotherUsers = (await HttpClientManager.GetInstance().GetDevicesUsers(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceId)).Data.Where(x => x.Id != CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.Id).ToList();       
            // Cleared before refilling, so repeated loads do not duplicate entries.
            CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.AnotherUsers.Items.Clear();
            foreach (var user in anotherUsers)
            {
                CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.AnotherUsers.Items.Add(new QuamemexModels.UserModelApplication(user));
            }
        }

    }
}
