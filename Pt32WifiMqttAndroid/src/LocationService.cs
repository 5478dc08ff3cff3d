/*
 * An Android started service that keeps a foreground notification shown and passes each location
 * fix to the shared GeofenceManager singleton. OnCreate registers the service as a location
 * listener. OnStartCommand then promotes it to the foreground. OnDestroy unregisters the listener.
 * OnBind returns no binder, so clients can only start and stop the service.
 */
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Runtime;

using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.Services;

namespace Pt32WifiMqttAndroid {
    [Service]
    public class LocationService : Service, ILocationListener {
        /// <summary>
        /// Read when the instance is built, using the "location" system service name. It is null if
        /// the cast fails.
        /// </summary>
        protected LocationManager LocMgr = Application.Context.GetSystemService("location") as LocationManager;
        public bool WasErrorStarting = false;

        public override IBinder OnBind(Intent intent) {
            return null;
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) {
            var notificationHelper = new NotificationHelper();
            var notification = notificationHelper.GetForegroundTaskNotification(Pt32WifiStrings.GeofincingTitle, Pt32WifiStrings.GeofenceMessage, (int)Android.Graphics.Color.Red, "cz.quamemex.EOB_PT_WIFI.Geofencing");

            // StartForeground needs a nonzero id. This fixed id keeps the service's notification
            // separate from the counter ids that AndroidNotificationManager uses.
            StartForeground(987654321, notification);

            // With Sticky the system recreates the service after killing it, passing a null
            // intent. The intent is not read here, so a null intent does no harm.
            return StartCommandResult.Sticky;
        }

        public void OnLocationChanged(Android.Locations.Location location) {
            // Only latitude and longitude are passed on. Altitude, accuracy and time are dropped.
            GeofenceManager.GetInstance().LocationChanged(new Xamarin.Essentials.Location(location.Latitude, location.Longitude));
        }

        public override void OnCreate() {        
            base.OnCreate();

            StartLocationUpdates();
        }

        public override void OnDestroy() {
            base.OnDestroy();

            // Unregisters this listener so no fixes arrive after the service is destroyed.
            LocMgr?.RemoveUpdates(this);
        }

        #region Unused locationListener methods
        public void OnProviderDisabled(string provider) {
            
        }

        public void OnProviderEnabled(string provider) {
            
        }

        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras) {
            
        }
        #endregion

        public void StartLocationUpdates() {
            //setup location provider first
            Criteria locationCriteria = new Criteria();
            // With no accuracy or power requirement, any enabled provider can be chosen.
            locationCriteria.Accuracy = Accuracy.NoRequirement;
            locationCriteria.PowerRequirement = Power.NoRequirement;
            

            // Only enabled providers are considered. The call returns null when none is enabled,
            // which triggers the GPS fallback below.
            string locationProvider = LocMgr.GetBestProvider(locationCriteria, true);

            if (locationProvider == null) {
                locationProvider = LocationManager.GpsProvider;
            }

            //then request updates
            LocMgr.RequestLocationUpdates(locationProvider, 7500, 150, this);
        }
    }
}
