/*
 * Builds the payload that sets the module's default gateway. The gateway text is read from the
 * shared configuration singleton each time GetPayload runs, so the latest stored value is what
 * gets sent.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System.Net;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    /// <summary>
    /// def gateway to be set, 4 bytes
    /// </summary>
    public class SendDefGatewayMessage : MessageSendingData, ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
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
                return 0x7c;
            }
        }

        public override byte[] GetPayload()
        {
            if (IPAddress.TryParse(WifiEtherConfig.Instance.WifiEtherDefaultGateway, out IPAddress ipAddress))
            {
                return ipAddress.GetAddressBytes(); ;
            }

            // Null or unparsable gateway text falls back to the shared default address instead of
            // failing.
            return SharedConstants.SharedDataConstants.DefaultIpAddress.GetAddressBytes();
        }
    }
}
