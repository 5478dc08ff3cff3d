/*
 * Builds a device's publish and subscribe topic strings by passing the string form of its unique
 * identifier and its device type to the matching TopicsHelper method.
 */
using WebModels.Helpers;
using SharedProjectQuamemex.Models;

namespace SharedProjectQuamemex.ExtensionMethods
{
    public static class DeviceExtensions
    {
        public static string GetPublishTopic(this DeviceModelBase device)
        {
            return TopicsHelper.GetPublishTopic(device.UniqueIdentifier.ToString(), device.DeviceType);
        }

        public static string GetSubscribeTopic(this DeviceModelBase device)
        {
            return TopicsHelper.GetSubscribeTopic(device.UniqueIdentifier.ToString(), device.DeviceType);
        }
    }
}
