/*
 * Sends the client-mode network name from WifiEtherConfig.Ssid under type bytes 0x37 0x81. It is
 * encoded the same way as the access-point name: a zero-length payload when the name is null or
 * empty, otherwise raw UTF-8 bytes.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System.Text;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class SendSssidMessage : MessageSendingData, ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
    {
        public SendSssidMessage()
        {
        }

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
                return 0x81;
            }
        }

        public override byte[] GetPayload()
        {
            if (string.IsNullOrEmpty(WifiEtherConfig.Instance.Ssid))
            {
                return new byte[0];
            }

            // No length prefix or terminator is added, so the payload length is the encoded byte
            // count, which can exceed the character count.
            return Encoding.UTF8.GetBytes(WifiEtherConfig.Instance.Ssid);
        }
    }
}
