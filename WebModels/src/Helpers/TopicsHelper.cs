using WebModels.Enums;

namespace WebModels.Helpers
{
    /// <summary>
    /// MQTT names of a device on the broker. A device publishes on "dev/{type}/{uniqueId}/out" and
    /// listens on "dev/{type}/{uniqueId}/in"; its broker login is "{type}-{uniqueId}", the type as
    /// its number.
    /// </summary>
    public static class TopicsHelper
    {
        public static string GetMqttLogin(string uniqueId, DeviceType deviceType)
        {
            return $"{(int)deviceType}-{uniqueId}";
        }

        /// <summary>
        /// What the app subscribes to: the device's replies.
        /// </summary>
        public static string GetSubscribeTopic(string uniqueId, DeviceType deviceType)
        {
            return $"dev/{(int)deviceType}/{uniqueId}/out";
        }

        /// <summary>
        /// Where the app publishes its requests to the device.
        /// </summary>
        public static string GetPublishTopic(string uniqueId, DeviceType deviceType)
        {
            return $"dev/{(int)deviceType}/{uniqueId}/in";
        }

        /// <summary>
        /// The unique number of the device that a topic belongs to, or null for another topic.
        /// </summary>
        public static int? GetUniqueNumberFromTopic(string topic)
        {
            var parts = topic?.Split('/');
            if (parts == null || parts.Length != 4 || parts[0] != "dev" || !int.TryParse(parts[2], out var uniqueNumber))
            {
                return null;
            }
            return uniqueNumber;
        }
    }
}
