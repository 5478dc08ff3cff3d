/*
 * Sends the configured MQTT server address as raw address bytes under type bytes 0x37 0x85.
 */
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    /// <summary>
    /// Send mqtt ip address
    /// </summary>
    public class SendMqttServerIpAddress : MessageSendingData, ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte
        {
            get
            {
                return 0x37;
            }
        }

        public override byte SecondTypeByte
        {
            get
            {
                return 0x85;
            }
        }

        public override byte[] GetPayload()
        {
            // Parsing is done by IpAddressHelper.LoadIpAddressFromString. This file has no
            // fallback of its own, so an empty or malformed string is handled by that helper,
            // unlike SendDnsMessage, which substitutes a default itself.
            return IpAddressHelper.LoadIpAddressFromString(WifiEtherConfig.Instance.MqttIpAddress).GetAddressBytes(); ;
        }
    }
}
