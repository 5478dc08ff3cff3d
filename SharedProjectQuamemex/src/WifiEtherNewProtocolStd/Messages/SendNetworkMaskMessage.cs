/*
 * Builds the payload that sets the module's network mask, from the mask text held in the
 * configuration singleton. The payload is read when GetPayload is called.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System.Net;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    /// <summary>
    /// Send network mask, 4 bytes
    /// </summary>
    public class SendNetworkMaskMessage : MessageSendingData, ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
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
                return 0x7b;
            }
        }

        public override byte[] GetPayload()
        {
            if (IPAddress.TryParse(WifiEtherConfig.Instance.WifiEtherNetworkMask, out IPAddress ipAddress))
            {
                return ipAddress.GetAddressBytes(); ;
            }

            // A bad mask string falls back to the same default address constant that the gateway,
            // DNS and IP messages use, not to a separate mask value.
            return SharedDataConstants.DefaultIpAddress.GetAddressBytes();
        }
    }
}
