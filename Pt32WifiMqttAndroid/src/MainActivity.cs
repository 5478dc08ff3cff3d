/*
 * The Xamarin.Forms launcher activity. It initializes Essentials and Forms, then loads the shared
 * App. It also handles runtime permission requests and the location settings check. It publishes
 * itself in a static Instance field so other platform classes can reach it. Callers pass a
 * callback that receives false on success and true on refusal. The callback is stored in a field
 * until the matching result method runs: OnRequestPermissionsResult for permission requests and
 * OnActivityResult for the settings dialog.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using SharedProjectQuamemex.Services;
using SharedProjectQuamemex.CustomTypes;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android;

namespace Pt32WifiMqttAndroid {
    /// <summary>
    /// Handling size and orientation changes here stops rotation from recreating the activity and
    /// the Forms app inside it.
    /// </summary>
    [Activity(MainLauncher = true,
                    ConfigurationChanges = global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.Orientation)]
    public class MainActivity : FormsAppCompatActivity {
        /// <summary>
        /// Null until OnCreate runs. It is read by AndroidPermissionGetter and the older geofence
        /// service.
        /// </summary>
        public static MainActivity Instance;

        /// <summary>
        /// These request codes route each result to the matching branch in
        /// OnRequestPermissionsResult or OnActivityResult.
        /// </summary>
        private const int RequestLocationId = 0;
        private const int RequestReadFileId = 1;
        private const int REQUEST_CHECK_SETTINGS = 9000; 
        //-------------------------------------------------------------------------------


        readonly string[] PermissionsLocation =
        {
            Manifest.Permission.AccessCoarseLocation,
            Manifest.Permission.AccessFineLocation
        };



        /// <summary>
        /// The location and file permission requests share this field, so a new request replaces
        /// the callback of one still waiting.
        /// </summary>
        private Action<bool> _wasErrorFunc;
        private Action<bool> _wasGooglePlayError;

        #region Methods
        protected override void OnCreate(Bundle savedInstanceState) {
            // Set before initialization so anything created during startup can already use
            // Instance.
            Instance = this;
            base.OnCreate(savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            // The shared back handler asks before leaving the app, then emulates the back press.
            SharedProjectQuamemex.Pages.MainPageBase.EmulateBackPressed = () => base.OnBackPressed();
            // This head has no USB sender of its own.
            LoadApplication(new Pt32WifiMqtt.App(null));
        }

        /// <summary>
        /// Below API 23 permissions are granted at install time, so success is reported at once.
        /// </summary>
        public void GetPickFilePermission(Action<bool> wasLocationPermitionErrorFunc) {
            if ((int) Build.VERSION.SdkInt < 23) {
                wasLocationPermitionErrorFunc.Invoke(false);
                return;
            }

            _wasErrorFunc = wasLocationPermitionErrorFunc;

            //Checking permission.
            if (Instance.CheckSelfPermission(Manifest.Permission.ReadExternalStorage) == Permission.Granted) {
                _wasErrorFunc?.Invoke(false);
                return;
            }

            // The outcome arrives in OnRequestPermissionsResult under RequestReadFileId.
            RequestPermissions(new string[] { Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage }, RequestReadFileId);
        }


        public void GetLocationPermission(Action<bool> wasLocationPermitionErrorFunc) {
            //If Android api version < 23.
            if ((int)Build.VERSION.SdkInt < 23) {
                wasLocationPermitionErrorFunc.Invoke(false);
                return;
            }

            _wasErrorFunc = wasLocationPermitionErrorFunc;

            //Checking permission.
            if (Instance.CheckSelfPermission(Manifest.Permission.AccessFineLocation) == Permission.Granted) {
                _wasErrorFunc?.Invoke(false);
                return;
            }

            // Asks for coarse and fine location together. The outcome arrives under
            // RequestLocationId.
            RequestPermissions(PermissionsLocation, RequestLocationId);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) {
            // Result of the settings dialog started in GetGooglePlayPermision. On Ok the check
            // runs again, so success is still reported through the same callback.
            if (requestCode == REQUEST_CHECK_SETTINGS) {
                if (resultCode == Result.Ok) {
                    // All required changes were successfully made
                    GetGooglePlayPermision(_wasGooglePlayError);
                } else {
                    // The user was asked to change settings, but chose not to
                    _wasGooglePlayError?.Invoke(true);
                }
            }

            return;
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) {
            // An empty result array means the request was interrupted. No callback runs in that
            // case.
            if (grantResults == null || grantResults.Length < 1) {
                return;
            }

            switch(requestCode) {
                case RequestLocationId:
                    // Only the first entry is read. For location that entry is coarse, so coarse
                    // granted with fine denied reports success.
                    if (grantResults[0] == Permission.Granted) {
                        _wasErrorFunc?.Invoke(false);
                    } else {
                        _wasErrorFunc(true);
                    }
                    break;
                case RequestReadFileId:
                    if (grantResults[0] == Permission.Granted) {
                        _wasErrorFunc?.Invoke(false);
                    } else {
                        _wasErrorFunc(true);
                    }
                    break;
                default: break;
            }
        }

        /// <summary>
        /// async void, so callers cannot await it and learn the outcome only through the callback.
        /// </summary>
        public async void GetGooglePlayPermision(Action<bool> wasGooglePlayError) {
            //If Android api version < 23.
            if ((int)Build.VERSION.SdkInt < 23) {
                wasGooglePlayError.Invoke(false);
                return;
            }

            _wasGooglePlayError = wasGooglePlayError;

            // A low-power request with a 100 s interval and a 50 s fastest interval. It is used
            // only to ask whether the device settings can serve it.
            var locationRequest = new LocationRequest();
            locationRequest.SetInterval(100000);
            locationRequest.SetFastestInterval(50000);
            locationRequest.SetPriority(LocationRequest.PriorityLowPower);

            LocationSettingsRequest settingsRequest = new LocationSettingsRequest.Builder()
                .AddLocationRequest(locationRequest)
                .Build();

            var client = LocationServices.GetSettingsClient(Instance);
            var task = client.CheckLocationSettingsAsync(settingsRequest);

            try {
                // The await completes when the settings are satisfied. Otherwise it throws
                // ApiException.
                var response = await  task;

                // All location settings are satisfied. The client can initialize location
                // requests here.
                _wasGooglePlayError.Invoke(false);
            } catch (ApiException exception) {
                // ResolutionRequired shows a system dialog without calling the callback. The
                // user's answer comes back in OnActivityResult under REQUEST_CHECK_SETTINGS.
                switch (exception.StatusCode) {
                    case CommonStatusCodes.ResolutionRequired:
                        try {
                            // Cast to a resolvable exception.
                            var resolvable = (ResolvableApiException)exception;
                            // Show the dialog by calling startResolutionForResult(),
                            // and check the result in onActivityResult().
                            resolvable.StartResolutionForResult(Instance, REQUEST_CHECK_SETTINGS);
                        } catch (IntentSender.SendIntentException) {
                            // Ignore the error.
                        } catch (Java.Lang.ClassCastException) {
                            // Ignore, should be an impossible error.
                        }
                        break;
                    // In this case and for other status codes the caller is told of the error.
                    case LocationSettingsStatusCodes.SettingsChangeUnavailable:
                        // Location settings are not satisfied. However, we have no way to fix the
                        // settings so we won't show the dialog.
                        _wasGooglePlayError?.Invoke(true);
                        break;
                    default:
                        _wasGooglePlayError?.Invoke(true);
                        break;
                }
            }

            return;
        }
        #endregion
    }
}
