using System.Net.Http;
using SharedLibs;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Models;
using Xamarin.Essentials;

namespace SharedProjectQuamemex.Services
{
    public class GeofenceData 
    {
        public bool IsInArea { get; set; } = false;
        public bool HasGeofenceActivationFailedBefore { get; set; } = false;
        public bool? WasAreaLastSend { get; set; } = null;
        public DeviceModelBase Device {get; set;}
    }

    public static class GeofenceExtensions
    {
        /// <summary>
        /// Changes state only when the location clears the radius by the hysteresis margin, so
        /// small moves near the edge don't flip back and forth. With radius 1 km and margin 0.1 km,
        /// entering needs a distance under 0.9 km and leaving needs 1.1 km or more.
        /// </summary>
        public static bool GetIsInAreaWithHysteresis(this GeofenceData geofenceData, Location location, bool wasInAreaBefore, double hysteresisKm)
        {
            var isInArea = geofenceData.GetIsInArea(location, geofenceData.Device.Radius);
            //if new packet and old packet are in same region, take previous state and dont calculate the new location state
            if (isInArea == wasInAreaBefore)
                return isInArea;

            //Calculate the hysteresis margins
            var distInHysteresis = false;
            //Entering the area requires being inside the radius reduced by the hysteresis
            if (isInArea)
            {
                // Crossing inward counts only within radius minus margin; otherwise the result is
                // false.
                distInHysteresis = geofenceData.GetIsInArea(location,
                    geofenceData.Device.Radius - hysteresisKm); //distance to center from new location
            }
            else
            {
                // Crossing outward: within radius plus margin this returns true, so the point
                // still counts as inside.
                distInHysteresis = geofenceData.GetIsInArea(location,
                    geofenceData.Device.Radius + hysteresisKm); //distance to center from new location
            }

            return distInHysteresis;
        }

        /// <summary>
        /// Strict less-than: a point exactly on the radius is outside. Distance is in kilometres.
        /// </summary>
        private static bool GetIsInArea(this GeofenceData geofenceData, Location location, double radius)
        {
            return new Location(geofenceData.Device.Latitude, geofenceData.Device.Longitude).CalculateDistance(location,
                DistanceUnits.Kilometers) < radius;
        }
    }
}
