/*
 * Links a user to a device by their two ids.
 */
namespace WebModels.Dtos.BothWays
{
    public class UserDeviceDto
    {
        public int UserId { get; set; }
        public int DeviceId { get; set; }
    }
}
