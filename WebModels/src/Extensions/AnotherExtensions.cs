using WebModels.Enums;

namespace WebModels.Extensions
{
    public static class AnotherExtensions
    {
        /// <summary>
        /// Whether the device type can drive an OpenTherm boiler.
        /// </summary>
        public static bool IsOptPossible(this DeviceType deviceType)
        {
            return deviceType == DeviceType.PtOpt || deviceType == DeviceType.Opt6930;
        }
    }
}
