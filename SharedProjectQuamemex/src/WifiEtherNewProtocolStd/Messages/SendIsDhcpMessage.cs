/*
 * Sends one flag byte under type bytes 0x37 0x7E: 0x01 when WifiEtherConfig says DHCP is used and
 * 0x00 otherwise. The flag is read afresh each time GetPayload is called, so the payload is always
 * exactly one byte.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    /// <summary>
    /// Send is dhcp bool
    /// </summary>
    public class SendIsDhcpMessage : MessageSendingData, ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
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
                return 0x7e;
            }
        }

        public override byte[] GetPayload()
        {
            return new byte[] { (WifiEtherConfig.Instance.IsDhcpUsed) ? (byte)0x01 : (byte)0x00 };
        }
    }
}
