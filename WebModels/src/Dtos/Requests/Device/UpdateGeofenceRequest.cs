/*
 * Sets a device's geofence: a centre by latitude and longitude, a radius, and whether the geofence
 * is used.
 */
namespace WebModels.Dtos.Requests.Device
{
    public class UpdateGeofenceRequest
    {
        public int DeviceId { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        /// <summary>
        /// In kilometres.
        /// </summary>
        public double Radius { get; set; }
        public bool IsUsingGeofence { get; set; }
    }
}
