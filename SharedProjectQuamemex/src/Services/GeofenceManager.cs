/*
 * Keeps one shared list of per-device geofence records, each tracking whether the current location
 * is inside that device's area, and reports changes through AreaChangedFunc. Devices enter the
 * list through AddOrUpdateGeofence or ActualiseAllGeofences. Each LocationChanged call recomputes
 * IsInArea with a 0.5 hysteresis argument and invokes the callback when nothing has been sent yet
 * or the state differs from the last sent one. Callers then report the outcome through
 * GeofenceChangeSuccessfullySent or GeofenceChangeFailed. Start, Stop and GetIsRunning forward to
 * the platform IGeofenceService resolved from DependencyService.
 */
using Plugin.Connectivity;
using SharedProjectQuamemex.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Services
{
    public class GeofenceManager
    {
        public Action<GeofenceData> AreaChangedFunc { get; set; }

        private static GeofenceManager instance;
        private IGeofenceService geofenceService;

        private List<GeofenceData> geofences = new List<GeofenceData>();

        private bool isDebugingGeofence;

        /// <summary>
        /// Creates the instance lazily on the first call, so the constructor resolves the service
        /// only once.
        /// </summary>
        public static GeofenceManager GetInstance()
        {
            if (instance == null)
            {
                instance = new GeofenceManager();
            }
            return instance;
        }

        private GeofenceManager()
        {
            // The null checks in Start and GetIsRunning cover the case where no implementation is
            // registered.
            geofenceService = DependencyService.Get<IGeofenceService>();
        }

        public void GeofenceChangeSuccessfullySent(GeofenceData geofenceData)
        {
            // Records the delivered state, so LocationChanged invokes AreaChangedFunc again only
            // once IsInArea differs from it.
            geofenceData.WasAreaLastSend = geofenceData.IsInArea;
            geofenceData.HasGeofenceActivationFailedBefore = false;
        }

        public void GeofenceChangeFailed(GeofenceData geofenceData)
        {
            // WasAreaLastSend is left unchanged, so the same change is raised again on the next
            // location if the state still differs from it.
            geofenceData.HasGeofenceActivationFailedBefore = true;
        }

        public async void LocationChanged(Location newLocation)
        {
            // Builds one notification listing each geofence's distance in kilometres and its
            // hysteresis result, without storing anything into IsInArea.
            if (isDebugingGeofence)
            {
                var debugNotificationBuilder = new StringBuilder();
                foreach (var geofenceData in geofences)
                {
                    var isInArea = geofenceData.GetIsInAreaWithHysteresis(newLocation, geofenceData.IsInArea, 0.5);
                    var dist = new Location(geofenceData.Device.Latitude, geofenceData.Device.Longitude)
                        .CalculateDistance(newLocation, DistanceUnits.Kilometers);
                    debugNotificationBuilder.AppendLine($"Device {geofenceData.Device.Name} dist: {dist.ToString("F2")}km in area:{isInArea}");
                }
                var notification = DependencyService.Get<ILocalNotification>();
                await notification.GetPermission();
                notification.SendNotification("LOCATION CHANGED", debugNotificationBuilder.ToString());
            }
            foreach (var geofenceData in geofences)
            {
                var isInArea = geofenceData.GetIsInAreaWithHysteresis(newLocation, geofenceData.IsInArea, 0.5);
                geofenceData.IsInArea = isInArea;

                // Null means no state has been delivered yet, so the callback fires whatever
                // IsInArea is.
                if (geofenceData.WasAreaLastSend == null)
                {
                    AreaChangedFunc?.Invoke(geofenceData);
                }
                else if (geofenceData.WasAreaLastSend != geofenceData.IsInArea)
                {
                    AreaChangedFunc?.Invoke(geofenceData);
                }
            }
        }

        public async Task Start()
        {
            if (geofenceService != null)
            {
                await geofenceService.Start();
            }
        }

        public async Task Stop()
        {
            var geofenceService = DependencyService.Get<IGeofenceService>();
            if (geofenceService != null)
            {
                await geofenceService.Stop();
            }
            // After Stop the list is empty, so devices must be added again before LocationChanged
            // reports anything.
            geofences.Clear();
        }

        public bool GetIsRunning()
        {
            if (geofenceService == null)
            {
                return false;
            }
            return geofenceService.GetIsRunning();
        }

        public List<GeofenceData> GetGeofences()
        {
            // Returns a copy of the list, so callers cannot add or remove entries, though the
            // GeofenceData objects are shared.
            return new List<GeofenceData>(geofences);
        }

        public async Task ActualiseAllGeofences(List<DeviceModelBase> devices, bool shouldActualizeLocation)
        {
            // Clearing first drops geofences of devices missing from the list and sends each
            // device through the add branch of AddOrUpdateGeofence.
            geofences.Clear();
            foreach (var device in devices)
            {
                await AddOrUpdateGeofence(device, shouldActualizeLocation);
            }
        }

        public async Task AddOrUpdateGeofence(DeviceModelBase device, bool shouldActualizeLocation)
        {
            if (device == null)
            {
                return;
            }

            DeviceModelBase oldDeviceState = new DeviceModelBase();
            device.CopyTo(oldDeviceState, true);

            // An existing entry gets a fresh copy of the device and is removed if IsUsingGeofence
            // is false; a new entry stores the passed object itself, whatever IsUsingGeofence is.
            if (ContainsGeofence(device.DeviceId))
            {
                ChangeGeofence(oldDeviceState);
            }
            else
            {
                var geofenceData = new GeofenceData { IsInArea = false, Device = device };
                geofences.Add(geofenceData);
            }

            if (!shouldActualizeLocation)
            {
                return;
            }

            var lastKnownLocation = await Geolocation.GetLastKnownLocationAsync();
            if (lastKnownLocation != null)
            {
                // LocationChanged is async void and is not awaited, so in debug mode it returns to
                // this method at its permission await, before any callbacks.
                GeofenceManager.GetInstance().LocationChanged(lastKnownLocation);
            }
        }

        public bool ContainsGeofence(int id)
        {
            // The null-conditional means entries with a null Device never match.
            return geofences.Any(x => x.Device?.DeviceId == id);
        }

        private void ChangeGeofence(DeviceModelBase device)
        {
            var geofence = geofences.FirstOrDefault(x => x.Device.DeviceId == device.DeviceId);
            if (geofence != null)
            {
                if (!device.IsUsingGeofence)
                {
                    // The removed record still receives the copied device below, but it is no
                    // longer in the list.
                    geofences.Remove(geofence);
                }
                geofence.Device = new DeviceModelBase();
                device.CopyTo(geofence.Device, true);
            }
        }
    }
}
