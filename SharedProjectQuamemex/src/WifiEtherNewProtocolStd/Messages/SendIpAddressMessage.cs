/*
 * Builds the payload that sets the module's static IP address. The first type byte, 0x37, is
 * shared by every configuration message here, and the second, 0x7a, selects this setting. The
 * address text is parsed at send time.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System.Net;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    /// <summary>
    /// Sending ip address bytes
    /// </summary>
    public class SendIpAddressMessage : MessageSendingData, ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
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
                return 0x7a;
            }
        }

        public override byte[] GetPayload()
        {
            if (IPAddress.TryParse(WifiEtherConfig.Instance.StaticIpAddres, out IPAddress ipAddress))
            {
                return ipAddress.GetAddressBytes(); ;
            }

            // Empty or malformed text sends the shared default address.
            return SharedDataConstants.DefaultIpAddress.GetAddressBytes();
        }
    }
}
