/*
 * Carries the new name for the device with the given id; the constructor sets both values.
 */
namespace WebModels.Dtos.Requests
{
    public class RenameDeviceRequest
    {
        public RenameDeviceRequest(string name, int deviceId)
        {
            Name = name;
            DeviceId = deviceId;
        }

        public string Name { get; set; }
        public int DeviceId { get; set; }
    }
}
