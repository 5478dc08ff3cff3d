/*
 * Forwards permission requests from shared code to the running MainActivity. MainActivity later
 * calls the given callback with false when the permission is granted and true when it is refused.
 */
using System;
using SharedProjectQuamemex.CustomTypes;

[assembly: Xamarin.Forms.Dependency(typeof(Pt32WifiMqttAndroid.AndroidPermissionGetter))]
namespace Pt32WifiMqttAndroid {
    public class AndroidPermissionGetter : IAndroidPermissionGetter {

        #region Methods
        /// <summary>
        /// Asks for the runtime location permissions, not a location settings check.
        /// </summary>
        public void GetGooglePlayPermision(Action<bool> wasGooglePlayError) {
            MainActivity.Instance.GetLocationPermission(wasGooglePlayError);
        }

        public void GetExternalStoragePermission(Action<bool> wasErrorFunc) {
            MainActivity.Instance.GetPickFilePermission(wasErrorFunc);
        }
        #endregion
    }
}
