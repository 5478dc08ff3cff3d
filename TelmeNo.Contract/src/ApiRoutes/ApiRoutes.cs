/*
 * Holds the version-one HTTP route strings as compile-time constants. Each nested class groups one
 * resource under the shared "api" prefix. Every value is concatenated from a base constant, so a
 * route reads like "api/Device/Rename", with no leading slash. Because they are const, the strings
 * can serve as attribute arguments. Callers in other assemblies embed the values when they are
 * compiled, so changing one here means rebuilding those callers.
 */
namespace TelmeNo.Contract.ApiRoutes
{
    public class ApiRoutes
    {
        /// <summary>
        /// This is private, yet every nested class below can read it, because nested types share
        /// the outer type's access. Changing it moves every route in this file.
        /// </summary>
        private const string BaseUrl = "api";
        public static class AlexaRoutes
        {
            /// <summary>
            /// This is public so that Discover and the TS11 routes can build on it. It resolves to
            /// "api/Alexa".
            /// </summary>
            public const string AlexaBaseUrl = BaseUrl + "/Alexa";
            public const string Discover = AlexaBaseUrl + "/Discover";

            // TS11 Wifi only
            public class Ts11AlexaRoutes
            {
                /// <summary>
                /// The path segment is "TSWIFI", not the class name, which gives
                /// "api/Alexa/TSWIFI/GetState". Unlike its siblings, this class is not static.
                /// </summary>
                private const string Ts11WifiAlexaBaseUrl = AlexaBaseUrl + "/TSWIFI";
                public const string GetState = Ts11WifiAlexaBaseUrl + "/GetState";
                public const string SetState = Ts11WifiAlexaBaseUrl + "/SetState";
            }
        }

        public static class AuthRoutes
        {
            /// <summary>
            /// This is kept private, so callers only see the finished routes. The segment is
            /// lowercase "/auth", while most other groups capitalise theirs.
            /// </summary>
            private const string AuthBaseUrl = BaseUrl + "/auth";
            public const string RegisterWeb = AuthBaseUrl + "/registerWeb";
            public const string RegisterIdentity = AuthBaseUrl + "/registerIdentity";
            public const string SendConfirmEmail = AuthBaseUrl + "/sendConfirmEmail";
            public const string Register = AuthBaseUrl + "/register";
            public const string Login = AuthBaseUrl + "/login";
            public const string Verify = AuthBaseUrl + "/verify";
            public const string VerifyByAdmin = AuthBaseUrl + "/verifyByAdmin";
            public const string ResetPassword = AuthBaseUrl + "/resetPassword";
            public const string ForgotPassword = AuthBaseUrl + "/forgotPassword";
        }

        public static class DeviceRoutes
        {
            public const string DeviceBaseUrl = BaseUrl + "/Device";
            public const string Rename = DeviceBaseUrl + "/Rename";
            public const string Update = DeviceBaseUrl + "/Update";
            public const string UpdateGeofence = DeviceBaseUrl + "/UpdateGeofence";
            public const string SearchForDeviceByDeviceType = DeviceBaseUrl + "/SearchForDevice";
            /// <summary>
            /// This shares the whole path of SearchForDeviceByDeviceType and adds "/AnyType",
            /// giving "api/Device/SearchForDevice/AnyType". Only that extra segment tells the two
            /// routes apart.
            /// </summary>
            public const string SearchForDeviceWithoutDeviceType = DeviceBaseUrl + "/SearchForDevice/AnyType";
            public const string ChangeAdminId = DeviceBaseUrl + "/ChangeAdminId";
            public const string RegisterDeviceByAdmin = DeviceBaseUrl + "/RegisterDeviceByAdmin";
            public const string UpdateFwStringTypeAndVariant = DeviceBaseUrl + "/UpdateFwStringTypeAndVariant";
            /// <summary>
            /// This is the same string as DeviceBaseUrl, "api/Device", so the base path itself also
            /// serves as a route.
            /// </summary>
            public const string Post = DeviceBaseUrl;
        }

        public static class DevicesUsers
        {
            public const string DeviceUsersBaseUrl = BaseUrl + "/DevicesUsers";
        }

        public static class FcmRoutes
        {
            public const string FcmBaseUrl = BaseUrl + "/Fcm";
            /// <summary>
            /// The name and the path differ: the segment is "/AddUpdate", giving
            /// "api/Fcm/AddUpdate".
            /// </summary>
            public const string AddOrUpdate = FcmBaseUrl + "/AddUpdate";
            public const string Delete = FcmBaseUrl + "/Delete";
        }
        public static class FirmwareData
        {
            public const string FirmwareDataBaseUrl = BaseUrl + "/FirmwareData";
            public const string GetList = FirmwareDataBaseUrl + "/getList";
            public const string GetListUsingDeviceVariant = FirmwareDataBaseUrl + "/getListUsingDeviceVariant";
            public const string GetListWithDescription = FirmwareDataBaseUrl + "/getListWithDescription";
            public const string GetFile = FirmwareDataBaseUrl + "/getFile";
            public const string GetFileUsingDeviceVariant = FirmwareDataBaseUrl + "/getFileUsingDeviceVariant";
        }

        public static class LogRoutes
        {
            /// <summary>
            /// This is private and lowercase, so UsersLogs resolves to "api/logs/user".
            /// </summary>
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
            /// This is distinct from AuthRoutes.ForgotPassword. It resolves to
            /// "api/UserEmail/forgotPswd", so the two same-named constants point at different
            /// endpoints.
            /// </summary>
            public const string ForgotPassword = UserEmailBaseUrl + "/forgotPswd";
            public const string ChangePswd = UserEmailBaseUrl + "/ChangePswd";
        }

        public static class UsersDevicesRoutes
        {
            public const string UsersDevicesBaseUrl = BaseUrl + "/UsersDevices";
            /// <summary>
            /// This resolves to "api/UsersDevices/web". UsersDevices differs from UserDevices and
            /// DevicesUsers above only by word order, so pick the group with care.
            /// </summary>
            public const string GetWeb = UsersDevicesBaseUrl + "/web";
        }
    }
}
