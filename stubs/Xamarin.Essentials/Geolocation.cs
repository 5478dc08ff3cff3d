// A stand-in of the outside package Xamarin.Essentials, written from the callers in Pt32WifiMqtt, Pt32WifiMqttAndroid and
// SharedProjectQuamemex: the phone's position is the one the host has set (null while there is no fix), and
// distances between positions are computed on a sphere of the earth's mean radius.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum GeolocationAccuracy
    {
        Default = 0
    }

    public enum DistanceUnits
    {
        Kilometers
    }

    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
            DesiredAccuracy = accuracy;
            Timeout = timeout;
        }

        public GeolocationAccuracy DesiredAccuracy { get; }
        public TimeSpan Timeout { get; }
    }

    public class FeatureNotEnabledException : InvalidOperationException
    {
        public FeatureNotEnabledException(string message) : base(message)
        {
        }
    }

    public static class Geolocation
    {
        /// <summary>The phone's position, set by the host; null means no fix.</summary>
        public static Location Location { get; set; }

        /// <summary>False stands for location services turned off on the phone.</summary>
        public static bool IsLocationEnabled { get; set; } = true;

        public static Task<Location> GetLocationAsync(GeolocationRequest request)
        {
            if (!IsLocationEnabled) throw new FeatureNotEnabledException("Location services are not enabled on device.");
            return Task.FromResult(Location);
        }

        public static Task<Location> GetLastKnownLocationAsync()
        {
            return Task.FromResult(Location);
        }
    }

    public class Location
    {
        private const double MeanEarthRadiusInKilometers = 6371.0;

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }

        /// <summary>Great-circle distance (haversine) to another position.</summary>
        public double CalculateDistance(Location locationEnd, DistanceUnits units)
        {
            double lat1 = ToRadians(Latitude), lat2 = ToRadians(locationEnd.Latitude);
            double dLat = lat2 - lat1, dLon = ToRadians(locationEnd.Longitude - Longitude);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Sin(dLon / 2) * Math.Sin(dLon / 2) * Math.Cos(lat1) * Math.Cos(lat2);
            return MeanEarthRadiusInKilometers * 2 * Math.Asin(Math.Sqrt(a));
        }

        private static double ToRadians(double degrees) => degrees * Math.PI / 180.0;
    }
}
