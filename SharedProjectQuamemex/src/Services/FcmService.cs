/*
 * Keeps this device's push-token registration for the selected user in step with the server on
 * Android and iOS. A device is matched by the pair of device identifier and app type in
 * SelectedUser.FcmDatas. ShouldUpdateFcmToken compares the stored token with the current one;
 * AddOrUpdateFcmTokenOfRegisteredUser sends the token to the server and merges the reply into the
 * local list; RemoveFcmTokenOfRegisteredUser deletes it on the server and then removes it locally.
 * Every other platform returns early.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using WebModels;
using Xamarin.Forms;
using SharedLibs;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Pages;
using WebModels.Models;

namespace SharedProjectQuamemex.Services
{
    public class FcmService
    {
        #region Methods

        /// <summary>
        /// True only when a platform is supported, a user is selected, a device id is available and
        /// a record exists for this device and app type.
        /// </summary>
        public static bool GetIsRegisteredForThisDevice()
        {
            if (Device.RuntimePlatform != "Android" && Device.RuntimePlatform != "iOS")
            {
                return false;
            }
            var baseApp = ((AppBase) Xamarin.Forms.Application.Current);
            if (baseApp.AppWidthDataBaseNotGeneric.SelectedUser == null)
            {
                return false;
            }
            var deviceIdGetService = DependencyService.Get<IDeviceIdGetterService>();
            // The null-conditional lets a missing device-id service lead to false instead of an
            // exception.
            var deviceId = deviceIdGetService?.GetDeviceId();
            if (deviceId == null)
                return false;
            if (baseApp.AppWidthDataBaseNotGeneric.SelectedUser.FcmDatas.FirstOrDefault(x =>(x.DeviceIdentifier == deviceId) && (x.AppType == baseApp.AppSpecificData.AppType)) != null)
            {
                return true;
            }
            return false;
        }

        public async static Task AddOrUpdateFcmTokenOfRegisteredUser()
        {
            if (Device.RuntimePlatform != "Android" && Device.RuntimePlatform != "iOS")
            {
                return;
            }
            try
            {
                // The spinner shown here is hidden in finally; exceptions are swallowed, so a
                // failed call leaves the local list unchanged.
                DialogsManager.MyShowLoading(SharedStrings.Working);
                var deviceIdGetService = DependencyService.Get<IDeviceIdGetterService>();
                var deviceId = deviceIdGetService.GetDeviceId();
                var fcmToken = await DependencyService.Get<IFCMService>().GetToken();
                var res =
                    await HttpClientMethodsHelper.AddOrUpdateFCMToken(new FcmData() { AppType = ((AppBase) Xamarin.Forms.Application.Current).AppSpecificData.AppType, DeviceIdentifier = deviceId, FcmToken = fcmToken });
                if (!res.IsError)
                {
                    // The server's reply is merged, not the sent object, so the local record
                    // carries the Id the server assigned.
                    AddOrUpdateFcmDataToLocalUser(res.Data);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                DialogsManager.MyHideLoading();
            }
        }

        private static void AddOrUpdateFcmDataToLocalUser(FcmData fcmData)
        {
            DialogsManager.MyShowLoading(SharedStrings.Working);
            var baseApp = ((AppBase) Xamarin.Forms.Application.Current);

            if (baseApp.AppWidthDataBaseNotGeneric.SelectedUser == null)
                return;
            // An existing record for the same device and app type is updated in place, including
            // its Id, so that RemoveFcmTokenOfRegisteredUser later deletes the right server entry.
            var u = baseApp.AppWidthDataBaseNotGeneric.SelectedUser.FcmDatas.FirstOrDefault(x =>
                (x.DeviceIdentifier == fcmData.DeviceIdentifier) && (x.AppType == fcmData.AppType));
            if (u == null)
                baseApp.AppWidthDataBaseNotGeneric.SelectedUser.FcmDatas.Add(fcmData);
            else
            {
                u.DeviceIdentifier = fcmData.DeviceIdentifier;
                u.FcmToken = fcmData.FcmToken;
                u.AppType = fcmData.AppType;
                u.Id = fcmData.Id;
            }

            // Copies the updated user into SelectedUserForEditing so the editing copy shows the
            // new registration.
            baseApp.AppWidthDataBaseNotGeneric.SelectedUser.CopyTo(baseApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing);
        }

        public async static Task RemoveFcmTokenOfRegisteredUser()
        {
            var baseApp = ((AppBase) Xamarin.Forms.Application.Current);

            if (Device.RuntimePlatform != "Android" && Device.RuntimePlatform != "iOS")
            {
                return;
            }
            DialogsManager.MyShowLoading(SharedStrings.Working);
            try
            {
                var deviceIdGetService = DependencyService.Get<IDeviceIdGetterService>();
                var deviceId = deviceIdGetService.GetDeviceId();

                var usersFcmData = baseApp.AppWidthDataBaseNotGeneric.SelectedUser.FcmDatas.FirstOrDefault(x => (x.DeviceIdentifier == deviceId) && (x.AppType == baseApp.AppSpecificData.AppType));
                if (usersFcmData != null)
                {
                    // The server delete comes first; if it throws, the local record is kept and
                    // the catch hides the error.
                    await HttpClientMethodsHelper.DeleteFcmToken(usersFcmData.Id);
                    baseApp.AppWidthDataBaseNotGeneric.SelectedUser.FcmDatas.Remove(usersFcmData);
                }
            }
            catch
            {

            }
            finally
            {
                DialogsManager.MyHideLoading();
            }
        }

        /// <summary>
        /// Returns false when no record exists for this device, so an unregistered device never
        /// asks for an update. Otherwise it returns true when the platform token differs from the
        /// stored one.
        /// </summary>
        public async static Task<bool> ShouldUpdateFcmToken()
        {
            if (Device.RuntimePlatform != "Android" && Device.RuntimePlatform != "iOS")
            {
                return false;
            }
            var baseApp = ((AppBase) Xamarin.Forms.Application.Current);
            if (baseApp.AppWidthDataBaseNotGeneric.SelectedUser == null)
            {
                return false;
            }
            var deviceIdGetService = DependencyService.Get<IDeviceIdGetterService>();
            var deviceId = deviceIdGetService?.GetDeviceId();
            if (deviceId == null)
                return false;
            
            var datasOfThisDevice = baseApp.AppWidthDataBaseNotGeneric.SelectedUser.FcmDatas.FirstOrDefault(x => (x.DeviceIdentifier == deviceId) && (x.AppType == baseApp.AppSpecificData.AppType));
            if (datasOfThisDevice == null)
                return false;

            var fcmToken = await DependencyService.Get<IFCMService>().GetToken();
            return datasOfThisDevice.FcmToken != fcmToken;
        }
        #endregion
    }
}
