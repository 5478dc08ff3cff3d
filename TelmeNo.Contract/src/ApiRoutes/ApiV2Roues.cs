/*
 * Holds a second set of route constants under the "elbockapi/v2" prefix, grouped into nested
 * static classes the same way as ApiRoutes. Most groups and suffixes mirror the version-one file,
 * so a route such as DeviceRoutes.Rename differs only by prefix: "elbockapi/v2/Device/Rename" here
 * versus "api/Device/Rename". Several names are mapped onto other path segments, so a constant's
 * name cannot be used to guess its URL. As consts, the values are built into callers when those
 * callers are compiled.
 */
namespace TelmeNo.Contract.ApiRoutes
{
    public class ApiV2Roues
    {
        /// <summary>
        /// Every nested class shares this prefix, so changing it moves the whole set.
        /// </summary>
        private const string BaseUrl = "elbockapi/v2";
        public static class AuthRoutes
        {
            private const string AuthBaseUrl = BaseUrl + "/auth";
            /// <summary>
            /// This is named Register but bound to the "/registerWeb" segment. It matches
            /// ApiRoutes.AuthRoutes.RegisterWeb, not that class's Register.
            /// </summary>
            public const string Register = AuthBaseUrl + "/registerWeb";
            public const string SendConfirmEmail = AuthBaseUrl + "/sendConfirmEmail";
            public const string Login = AuthBaseUrl + "/login";
            /// <summary>
            /// This resolves to "elbockapi/v2/auth/verifyByAdmin", the path of
            /// ApiRoutes.AuthRoutes.VerifyByAdmin under a new name.
            /// </summary>
            public const string ConfirmEmailByAdmin = AuthBaseUrl + "/verifyByAdmin";
        }

        public static class DeviceRoutes
        {
            /// <summary>
            /// Unlike the version-one group, this group has no Post constant equal to the bare base
            /// path.
            /// </summary>
            public const string DeviceBaseUrl = BaseUrl + "/Device";
            public const string Rename = DeviceBaseUrl + "/Rename";
            public const string Update = DeviceBaseUrl + "/Update";
            public const string UpdateGeofence = DeviceBaseUrl + "/UpdateGeofence";
            public const string SearchForDeviceByDeviceType = DeviceBaseUrl + "/SearchForDevice";
            public const string SearchForDeviceWithoutDeviceType = DeviceBaseUrl + "/SearchForDevice/AnyType";
            public const string ChangeAdminId = DeviceBaseUrl + "/ChangeAdminId";
            public const string RegisterDeviceByAdmin = DeviceBaseUrl + "/RegisterDeviceByAdmin";
            public const string UpdateFwStringTypeAndVariant = DeviceBaseUrl + "/UpdateFwStringTypeAndVariant";
        }

        public static class DevicesUsers
        {
            public const string DeviceUsersBaseUrl = BaseUrl + "/DevicesUsers";
        }

        public static class FcmRoutes
        {
            public const string FcmBaseUrl = BaseUrl + "/Fcm";
            public const string AddOrUpdate = FcmBaseUrl + "/AddUpdate";
            public const string Delete = FcmBaseUrl + "/Delete";
        }
        public static class FirmwareData
        {
            public const string FirmwareDataBaseUrl = BaseUrl + "/FirmwareData";
            /// <summary>
            /// The segment reads "getListUsingDeviceTypeVariant", not the name's
            /// "ByDeviceTypeAndVariant", giving
            /// "elbockapi/v2/FirmwareData/getListUsingDeviceTypeVariant".
            /// </summary>
            public const string GetListByDeviceTypeAndVariant = FirmwareDataBaseUrl + "/getListUsingDeviceTypeVariant";
            public const string GetFileUsingDeviceVariant = FirmwareDataBaseUrl + "/getFileUsingDeviceVariant";
        }

        public static class LogRoutes
        {
            private const string LogsBaseUrl = BaseUrl + "/logs";
            public const string UsersLogs = LogsBaseUrl + "/user";
            public const string DevicesLogs = LogsBaseUrl + "/device";
            public const string UserDeviceLogs = LogsBaseUrl + "/userDevice";
        }

        public static class UserData
        {
            public const string UserBaseUrl = BaseUrl + "/User";
            public const string Update = UserBaseUrl + "/update";
            public const string Delete = UserBaseUrl + "/delete";
            public const string GetUser = UserBaseUrl + "/GetUser";
        }

        public static class UserDevices
        {
            public const string UserDevicesBaseUrl = BaseUrl + "/UserDevices";
            public const string Add = UserDevicesBaseUrl + "/Add";
            public const string Register = UserDevicesBaseUrl + "/Register";
            public const string Delete = UserDevicesBaseUrl + "/Delete";
        }

        public static class UserEmail
        {
            public const string UserEmailBaseUrl = BaseUrl + "/UserEmail";
            /// <summary>
            /// This resolves to "elbockapi/v2/UserEmail/forgotPswd", so the name and the path
            /// segment differ.
            /// </summary>
            public const string ForgotPassword = UserEmailBaseUrl + "/forgotPswd";
            public const string ChangePswd = UserEmailBaseUrl + "/ChangePswd";
        }

        public static class UsersDevicesRoutes
        {
            public const string UsersDevicesBaseUrl = BaseUrl + "/UsersDevices";
            public const string GetWeb = UsersDevicesBaseUrl + "/web";
        }
    }
}
