/*
 * Lets shared Xamarin.Forms code, through the registered dependency, ask for Android permissions
 * and location settings. Each method hands its callback to the running MainActivity, which later
 * calls it with true on failure and false on success. MainActivity.Instance must already be set by
 * its OnCreate.
 */
using SharedProjectQuamemex.CustomTypes;
using System;

[assembly: Xamarin.Forms.Dependency(typeof(Pt41Mqtt.Droid.AndroidPermissionGetter))]
namespace Pt41Mqtt.Droid
{
    public class AndroidPermissionGetter : IAndroidPermissionGetter
    {
        public void GetForegroundLocalizationPermission(Action<bool> wasGooglePlayError)
        {
            MainActivity.Instance.GetLocationPermission(wasGooglePlayError);
        }

        public void GetBackgroundLocationPermission(Action<bool> wasGooglePlayError)
        {
            MainActivity.Instance.GetBackgroundLocationPermission(wasGooglePlayError);
        }

        public void GetGooglePlayPermision(Action<bool> wasGooglePlayError)
        {
            MainActivity.Instance.GetGooglePlayPermision(wasGooglePlayError);
        }

        /// <summary>
        /// Storage maps to the file-picking request, which asks for both read and write storage
        /// access.
        /// </summary>
        public void GetExternalStoragePermission(Action<bool> wasErrorFunc)
        {
            MainActivity.Instance.GetPickFilePermission(wasErrorFunc);
        }
    }
}
