/*
 * Sends all of the app's REST calls through one shared HttpClient, held by a singleton that is
 * created on first use. Each endpoint method only picks a URL, a payload and whether to keep the
 * response text, then hands off to GetPostAsyncResult or GetGetAsyncResult. TokenReached puts a
 * bearer token on the shared client, so it must run after login for later calls to be authorised.
 * Failures come out as exceptions: a plain Exception when the device is offline, otherwise a
 * MyWebException carrying the server's text. ProcessHttpException turns either kind into an error
 * dialog.
 */
using TelmeNo.Contract.Requests;
using TelmeNo.Contract.Responses;
using Newtonsoft.Json;
using Plugin.Connectivity;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.WebExeption;
using SharedHelpers.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using WebModels;
using WebModels.Dtos.BothWays;
using WebModels.Dtos.Requests;
using WebModels.Dtos.Requests.Device;
using WebModels.Legacy;
using WebModels.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Helpers
{
    ///<summary>HttpClient manager.</summary>
    public class HttpClientManager
    {
        /// <summary>
        /// Shared by all requests. Default headers, such as Authorization, apply to every call made
        /// after they are set.
        /// </summary>
        private HttpClient httpClient;

        private static HttpClientManager _instance;

        /// <summary>
        /// Creates the instance on the first call and returns that same instance on every later
        /// call.
        /// </summary>
        public static HttpClientManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new HttpClientManager();
            }

            return _instance;
        }

        private HttpClientManager()
        {
            httpClient = new HttpClient();
        }
        ///<summary>Processes token when it is reached.</summary>
        public void TokenReached(string token)
        {
            // Replaces any earlier token. All later requests through the shared client carry this
            // one.
            httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
        }
        ///<summary>Registers user.</summary>
        public async Task<WebRequestResult<object>> Register(RegisterUserRequest userData)
        {
            // With shouldExtractData false, the result holds only the status code, not the
            // response body.
            return await GetPostAsyncResult<object>(userData, ServerConstants.BaseUrl + "/api/Auth/registerIdentity", false);
        }
        /// <summary> Adds or updates fcm data. </summary>
        public async Task<WebRequestResult<FcmData>> AddOrUpdateFcmData(FcmData fcmData)
        {
            return await GetPostAsyncResult<FcmData>(fcmData, ServerConstants.BaseUrl + "/api/Fcm/AddUpdate", true);
        }
        ///<summary>Deletes Fcm data with id.</summary>
        public async Task<WebRequestResult<bool>> DeleteFcmData(int id)
        {
            // The bare int is serialised as a JSON number body, for example 5.
            return await GetPostAsyncResult<bool>(id, ServerConstants.BaseUrl + "/api/Fcm/Delete", false);
        }
        ///<summary>Logins user.</summary>
        public async Task<WebRequestResult<AuthenticationResponse>> Login(AuthenticationRequest userForLogin)
        {
            return await GetPostAsyncResult<AuthenticationResponse>(userForLogin, ServerConstants.BaseUrl + "/api/Auth/login", true);
        }
        ///<summary>Sends verification email.</summary>
        public async Task<WebRequestResult<object>> SendConfirmEmail(string userName)
        {
            // The user name is serialised as a quoted JSON string body.
            return await GetPostAsyncResult<object>(userName, ServerConstants.BaseUrl + "/api/Auth/sendConfirmEmail", true);
        }
        ///<summary>Sends forgot password email.</summary>
        public async Task<WebRequestResult<AuthenticationResponse>> ForgotPassword(string login)
        {
            return await GetPostAsyncResult<AuthenticationResponse>(login, ServerConstants.BaseUrl + "/api/auth/forgotPswd", true);
        }
        ///<summary>Changes password of user.</summary>
        public async Task<WebRequestResult<AuthenticationResponse>> ChangePassword(ChangePasswdRequest password)
        {
            return await GetPostAsyncResult< AuthenticationResponse>(password, ServerConstants.BaseUrl + "/api/UserEmail/changePswd", true);
        }
        ///<summary>Updates geofence of device.</summary>
        public async Task<WebRequestResult<object>> UpdateGeofence(UpdateGeofenceRequest updateGeofenceRequest)
        {
            return await GetPostAsyncResult<object>(updateGeofenceRequest, ServerConstants.BaseUrl + "/api/Device/UpdateGeofence", true);
        }
        ///<summary>Updates selected device.</summary>
        public async Task<WebRequestResult<object>> UpdateDevice(DeviceModelBase deviceToLogin)
        {
            return await GetPostAsyncResult<object>(deviceToLogin, ServerConstants.BaseUrl + "/api/Device/Update", false);
        }
        ///<summary>Updates timezone of selected device.</summary>
        public async Task<WebRequestResult<object>> UpdateDeviceTimeZone(bool isUsingTimeZoneFromDb, string timeZone, int deviceId)
        {
            // The anonymous object is serialised with its member names as JSON keys:
            // isUsingTimeZoneFromDb, timeZone and deviceId.
            return await GetPostAsyncResult<object>(new { isUsingTimeZoneFromDb, timeZone, deviceId }, ServerConstants.BaseUrl + "/api/Device/UpdateTimeZone", false);
        }
        ///<summary> Register selected device.</summary>
        public async Task<WebRequestResult<DeviceModelBase>> RegisterDevice(DeviceModelBase deviceToLogin)
        {
            return await GetPostAsyncResult<DeviceModelBase>(deviceToLogin, ServerConstants.BaseUrl + "/api/Device", true);
        }
        ///<summary>Gets all devices of user.</summary>
        public async Task<WebRequestResult<List<DeviceModelBase>>> GetUsersDevices(int userId)
        {
            // The user id is part of the path. As with every GET here, the response text is kept
            // for the result.
            return await GetGetAsyncResult<List<DeviceModelBase>>($"{ServerConstants.BaseUrl}/api/UsersDevices/{userId}");
        }
        ///<summary>Gets all users of device.</summary>
        public async Task<WebRequestResult<List<UserData>>> GetDevicesUsers(int deviceId)
        {
            return await GetGetAsyncResult<List<UserData>>($"{ServerConstants.BaseUrl}/api/DevicesUsers/{deviceId}");
        }
        ///<summary>Pairs user with device.</summary>
        public async Task<WebRequestResult<DeviceModelBase>> PairUserDevice(UserDeviceDto pair)
        {
            return await GetPostAsyncResult<DeviceModelBase>(pair, ServerConstants.BaseUrl + "/api/UserDevices/Register", true);
        }
        ///<summary>Unpairs user with device.</summary>
        public async Task<WebRequestResult<bool>> UnpairUserDevice(UserDeviceDto pair)
        {
            return await GetPostAsyncResult<bool>(pair, ServerConstants.BaseUrl + "/api/UserDevices/Delete", false);
        }
        ///<summary>Updates user data.</summary>
        public async Task<WebRequestResult<bool>> UpdateUser(UserData userData)
        {
            return await GetPostAsyncResult<bool>(userData, ServerConstants.BaseUrl + "/api/User/update", false);
        }
        ///<summary>Deletes user.</summary>
        public async Task<WebRequestResult<bool>> DeleteUser(int userId)
        {
            return await GetPostAsyncResult<bool>(userId, ServerConstants.BaseUrl + "/api/User/delete", false);
        }
        ///<summary>Gets user by login.</summary>
        public async Task<WebRequestResult<UserModel>> GetUser(string userLogin)
        {
            // A lookup by login goes through POST with the login as a JSON string body. The int
            // overload below uses GET instead.
            return await GetPostAsyncResult<UserModel>(userLogin, ServerConstants.BaseUrl + "/api/User/GetUser", true);
        }
        ///<summary>Gets user by id.</summary>
        public async Task<WebRequestResult<UserModel>> GetUser(int userId)
        {
            return await GetGetAsyncResult<UserModel>($"{ServerConstants.BaseUrl}/api/User/{userId}");
        }
        ///<summary>Changes admin id of device.</summary>
        public async Task<WebRequestResult<bool>> ChangeAdminId(DeviceModelBase userId)
        {
            return await GetPostAsyncResult<bool>(userId, ServerConstants.BaseUrl + "/api/Device/ChangeAdminId", false);
        }
        ///<summary>Changes name of device.</summary>
        public async Task<WebRequestResult<bool>> RenameDevice(RenameDeviceRequest model)
        {
            return await GetPostAsyncResult<bool>(model, ServerConstants.BaseUrl + "/api/Device/Rename", false);
        }
        ///<summary>Gets device by identifier.</summary>
        public async Task<WebRequestResult<DeviceModelBase>> GetDevice(DeviceModelBase model)
        {
            return await GetPostAsyncResult<DeviceModelBase>(model, ServerConstants.BaseUrl + "/api/Device/GetDevice", true);
        }
        ///<summary>Gets pt32 history item;</summary>
        public async Task<WebRequestResult<Pt32HistoryItemRequest>> GetLastPt32HistoryItem(int uniqueIdentifier)
        {
            // Uses HistoryBaseUrl instead of BaseUrl.
            return await GetGetAsyncResult<Pt32HistoryItemRequest>($"{ServerConstants.HistoryBaseUrl}/api/LastItemPt32/{uniqueIdentifier}");
        }
        /// <summary>Gets async result from GET method.</summary>
        public async Task<WebRequestResult<T>> GetGetAsyncResult<T>(string url)
        {
            var dataAccess = Connectivity.NetworkAccess;
            // The offline check runs before any request. It throws a plain Exception with
            // localised text; ProcessHttpException shows such an exception as the
            // connect-to-internet message.
            if (!CrossConnectivity.Current.IsConnected) { throw new Exception(SharedStrings.ConnectToInternet); }
            HttpResponseMessage response = await httpClient.GetAsync(url);
            string responseText = await response.Content.ReadAsStringAsync();
            // A 401 is always reported as a wrong password, whatever the body says. Other
            // non-success codes use the body as the message.
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new MyWebException(SharedStrings.IncorrectPassword);
            }
            if (!response.IsSuccessStatusCode)
            {
                throw new MyWebException(responseText);
            }

            // GET results always keep the response text.
            return new WebRequestResult<T>(false, null, responseText, (int)response.StatusCode);
        }
        ///<summary>Gets async result from POST method.</summary> 
        public async Task<WebRequestResult<T>> GetPostAsyncResult<T>(object objectToBeSend, string url, bool shouldExtractData, int retriesCount = 0)
        {
            if (!CrossConnectivity.Current.IsConnected) { throw new Exception(SharedStrings.ConnectToInternet); }
            HttpResponseMessage response = null;
            try
            {
                var content = GetStringContent(objectToBeSend);
                response = await httpClient.PostAsync(url, content);

            }
            catch(Exception e)
            {
                // Only exceptions raised while sending are retried, never HTTP error codes.
                // retriesCount goes 0, 1, 2, and the third failed attempt rethrows, so a request
                // is tried at most three times.
                if (retriesCount > 1)
                {
                    throw e;
                }
                else
                {
                    // Each attempt rebuilds the content from the original object.
                    return await GetPostAsyncResult<T>(objectToBeSend, url, shouldExtractData, retriesCount: retriesCount+1);
                }
            }
            string responseText = await response.Content.ReadAsStringAsync();
            // The not-verified status code is passed through as a normal result. This lets callers
            // such as LoginSelectedUserForEditing read StatusCode and react to it.
            if (!response.IsSuccessStatusCode && (int)response.StatusCode != ServerConstants.UserNotVerifiedStatusCode)
            {
                // Error text often arrives as a JSON string wrapped in quote characters. Trim
                // removes the outer quotes, so the dialog shows the plain text.
                throw new MyWebException(responseText?.Trim('\"'));
            }
            // When true, responseText is passed into the result. When false, the result is built
            // from the status code only.
            if (shouldExtractData)
            {
                return new WebRequestResult<T>(false, null, responseText, (int)response.StatusCode);
            }
            else
            {
                return new WebRequestResult<T>(false, null, (int)response.StatusCode);
            }
        }
        ///<summary>Gets string content from user data.</summary>
        private static StringContent GetStringContent(object userData)
        {
            // Serialises the payload with Json.NET as UTF-8 JSON. The Content-Language header
            // carries the app's current language code.
            StringContent content = new StringContent(JsonConvert.SerializeObject(userData), Encoding.UTF8, "application/json");
            content.Headers.ContentLanguage.Add(ResManager.CurrentLangShortCut);
            return content;
        }
        ///<summary>Processes http exception.</summary>
        public static void ProcessHttpException(Exception e)
        {
            // A MyWebException with empty text shows no dialog. A non-empty message is trimmed of
            // quote characters before it is shown.
            if (e is MyWebException myException)
            {
                if(!string.IsNullOrEmpty(myException.Message))
                {
                    DialogsManager.ShowError(myException.Message.Trim('\"'));
                }
            }
            else
            {
                // Any other exception, including the offline Exception and HttpClient failures, is
                // shown as the connect-to-internet message.
                DialogsManager.ShowError((SharedStrings.ConnectToInternet));
            }
        }
        
    }
}
