/*
 * Sends the configured DNS server as raw address bytes under type bytes 0x37 0x7D. If the
 * configured text does not parse, it falls back to a shared default address.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System.Net;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    /// <summary>
    /// DNS, 4 bytes
    /// </summary>
    public class SendDnsMessage : MessageSendingData, ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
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
                return 0x7d;
            }
        }

        public override byte[] GetPayload()
        {
            if (IPAddress.TryParse(WifiEtherConfig.Instance.DnsServerAddress, out IPAddress ipAddress))
            {
                return ipAddress.GetAddressBytes(); ;
            }

            // This fallback means the payload is never empty, even when no DNS server is
            // configured.
            return SharedConstants.SharedDataConstants.DefaultIpAddress.GetAddressBytes();
        }
    }
}
