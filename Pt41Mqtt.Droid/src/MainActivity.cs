/*
 * Android entry activity that starts the Forms app and serves permission and location-settings
 * requests coming from shared code. Each request method either answers its callback at once
 * (Android before 6.0, or the permission is already held) or stores the callback and starts a
 * system request. The answer returns through OnRequestPermissionsResult or OnActivityResult, which
 * call the stored callback with true for failure. The three runtime-permission requests share one
 * callback field, so starting another request before the first returns replaces the first
 * callback. Instance must be set by OnCreate before any request.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Widget;
using Android.OS;
using Android;
using AndroidX.Core.App;
using Android.Gms.Location;
using static Android.Gms.Location.LocationSettingsRequest;
using Android.Content;
using Android.Gms.Common.Apis;
using Android.Gms.Common;

namespace Pt41Mqtt.Droid
{
    /// <summary>
    /// Handling screen size and orientation changes here means rotation does not recreate the
    /// activity, so Instance and any pending callbacks survive a rotation.
    /// </summary>
    [Activity(MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        /// <summary>
        /// Static handle through which the dependency services reach the activity. It is null until
        /// OnCreate runs.
        /// </summary>
        public static MainActivity Instance;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Assigned first, so Instance is already valid while Essentials, Forms and the app are
            // being initialized.
            Instance = this;
            base.OnCreate(savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            // The shared back handler asks before leaving the app, then emulates the back press.
            SharedProjectQuamemex.Pages.MainPageBase.EmulateBackPressed = () => base.OnBackPressed();
            // This head has no USB sender of its own.
            LoadApplication(new Pt41Mqtt.App(null));
        }

        public void GetPickFilePermission(Action<bool> wasLocationPermitionErrorFunc)
        {
            // Before API 23, permissions are granted at install time, so there is no runtime
            // request and success is reported at once.
            if ((int)Build.VERSION.SdkInt < (int)BuildVersionCodes.M)
            {
                wasLocationPermitionErrorFunc(false);
                return;
            }
            _wasErrorFunc = wasLocationPermitionErrorFunc;
            // Only read access is checked. If it is held, success is reported without asking for
            // write access.
            if (Instance.CheckSelfPermission(Manifest.Permission.ReadExternalStorage) == Permission.Granted)
            {
                _wasErrorFunc?.Invoke(false);
                return;
            }
            string[] permissions = new string[2];
            permissions[0] = Manifest.Permission.ReadExternalStorage;
            permissions[1] = Manifest.Permission.WriteExternalStorage;
            // The answer arrives in OnRequestPermissionsResult under RequestReadFileId.
            this.RequestPermissions(permissions, RequestReadFileId);
        }

        public void GetLocationPermission(Action<bool> wasLocationPermitionErrorFunc)
        {
            if ((int)Build.VERSION.SdkInt < (int)BuildVersionCodes.M)
            {
                wasLocationPermitionErrorFunc(false);
                return;
            }
            _wasErrorFunc = wasLocationPermitionErrorFunc;
            // Holding fine location counts as success. Otherwise both coarse and fine location are
            // requested together.
            if (Instance.CheckSelfPermission(Manifest.Permission.AccessFineLocation) == Permission.Granted)
            {
                _wasErrorFunc?.Invoke(false);
                return;
            }
            RequestPermissions(PermissionsLocation, RequestLocationId);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Only the settings-resolution dialog started in GetGooglePlayPermision uses this
            // request code.
            if (requestCode == REQUEST_CHECK_SETTINGS)
            {
                if (resultCode == Result.Ok)
                {
                    // After the user accepts the dialog, the settings are checked again rather
                    // than assumed fixed, so the stored callback gets its answer from that new
                    // check.
                    GetGooglePlayPermision(_wasGooglePlayError);
                    return;
                }
                // A cancelled or any other result code reports failure.
                _wasGooglePlayError?.Invoke(true);
            }
        }

        public void GetBackgroundLocationPermission(Action<bool> wasLocationPermitionErrorFunc)
        {
            if ((int)Build.VERSION.SdkInt < (int)BuildVersionCodes.M)
            {
                wasLocationPermitionErrorFunc(false);
                return;
            }
            // Below Android 10 (API 29), no background request is made and success is reported.
            if ((int)Build.VERSION.SdkInt < (int)BuildVersionCodes.Q)
            {
                wasLocationPermitionErrorFunc(false);
                return;
            }
            _wasErrorFunc = wasLocationPermitionErrorFunc;
            if (Instance.CheckSelfPermission(Manifest.Permission.AccessBackgroundLocation) == Permission.Granted)
            {
                _wasErrorFunc?.Invoke(false);
                return;
            }
            // Background location is requested by itself. Foreground location is handled
            // separately by GetLocationPermission.
            RequestPermissions(new string[] { Manifest.Permission.AccessBackgroundLocation }, RequestBackgroundLocationId); ;
        }

        /// <summary>
        /// These codes tell the permission results apart, but all three report through the same
        /// _wasErrorFunc.
        /// </summary>
        const int RequestLocationId = 0;
        const int RequestReadFileId = 1;
        const int RequestBackgroundLocationId = 2;
        readonly string[] PermissionsLocation =
         {
            Manifest.Permission.AccessCoarseLocation,
              Manifest.Permission.AccessFineLocation
                  };

        /// <summary>
        /// Passed to StartResolutionForResult and matched again in OnActivityResult.
        /// </summary>
        const int REQUEST_CHECK_SETTINGS = 9000;
        private Action<bool> _wasErrorFunc;
        /// <summary>
        /// Kept while the resolution dialog is open, so OnActivityResult can report or re-check.
        /// </summary>
        private Action<bool> _wasGooglePlayError;

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Essentials and the base class see every result first. The stored callback runs only
            // for this activity's three codes.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            if (requestCode == RequestLocationId || requestCode == RequestReadFileId || requestCode == RequestBackgroundLocationId)
            {
                // An empty result, as from an interrupted request, counts as failure.
                bool wasError = grantResults.Length == 0;
                // Example: the storage request gets [Read, Write] with [Granted, Denied]. The
                // write entry is skipped, so wasError stays false.
                for (int i = 0; i < grantResults.Length; i++)
                {
                    // Write access is not required, matching the check in GetPickFilePermission.
                    if (permissions[i] == Manifest.Permission.WriteExternalStorage)
                        continue;
                    if (grantResults[i] != Permission.Granted)
                        wasError = true;
                }
                _wasErrorFunc?.Invoke(wasError);
            }
        }

        /// <summary>
        /// Because the method is async void, it returns to the caller at the first await, and its
        /// result comes only through the callback. It asks Play services whether the device's
        /// location settings satisfy a balanced-power request.
        /// </summary>
        public async void GetGooglePlayPermision(Action<bool> wasGooglePlayError)
        {
            if ((int)Build.VERSION.SdkInt < (int)BuildVersionCodes.M)
            {
                wasGooglePlayError(false);
                return;
            }
            _wasGooglePlayError = wasGooglePlayError;
            var locationRequest = new LocationRequest();
            // Intervals are in milliseconds: 100000 is 100 s, and the fastest is 50 s.
            locationRequest.SetInterval(100000);
            locationRequest.SetFastestInterval(50000);
            locationRequest.SetPriority(LocationRequest.PriorityBalancedPowerAccuracy);
            var request = new LocationSettingsRequest.Builder()
            .AddLocationRequest(locationRequest);

            var client = LocationServices.GetSettingsClient(Instance);
            var task = client.CheckLocationSettingsAsync(request.Build());
            try
            {
                await task;
                // Reaching here means the settings already satisfy the request.
                _wasGooglePlayError(false);
            }
            catch (ApiException exception)
            {
                switch (exception.StatusCode)
                {
                    // The settings can be fixed by a system dialog. The answer comes later through
                    // OnActivityResult, so no callback is made here.
                    case CommonStatusCodes.ResolutionRequired:
                        try
                        {
                            // Show the dialog by calling StartResolutionForResult(),
                            // and check the result in onActivityResult().
                            var resolvable = (ResolvableApiException)exception;
                            resolvable.StartResolutionForResult(Instance, REQUEST_CHECK_SETTINGS);
                        }
                        catch (IntentSender.SendIntentException sendEx)
                        {
                            // Ignore the error.
                        }
                        catch (Java.Lang.ClassCastException ex)
                        {
                            // Ignore, should be an impossible error.
                        }
                        break;
                    case LocationSettingsStatusCodes.SettingsChangeUnavailable:
                        // Location settings are not satisfied. However, we have no way to fix the
                        // settings so we won't show the dialog.
                        _wasGooglePlayError?.Invoke(true);
                        break;
                    default:
                        // Any other status code is reported as failure.
                        _wasGooglePlayError?.Invoke(true);
                        break;
                }
            }
        }

    }
}
