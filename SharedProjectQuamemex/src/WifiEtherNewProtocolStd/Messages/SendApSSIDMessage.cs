/*
 * Builds the payload that carries the access-point-mode network name under type bytes 0x37 0x8C.
 * The name is read from the shared WifiEtherConfig singleton each time GetPayload runs, not when
 * the message is created.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System.Text;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    /// <summary>
    /// Sending apmode SSID
    /// </summary>
    public class SendApSSIDMessage : MessageSendingData, ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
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
                return 0x8c;
            }
        }

        public override byte[] GetPayload()
        {
            // A null or empty name gives a zero-length payload, because Encoding.UTF8.GetBytes
            // would throw on null.
            if (string.IsNullOrEmpty(WifiEtherConfig.Instance.ApModeSSID))
            {
                return new byte[0];
            }

            // UTF-8 bytes are sent with no length prefix or terminator; for example "Café" becomes
            // 5 bytes.
            return Encoding.UTF8.GetBytes(WifiEtherConfig.Instance.ApModeSSID);
        }
    }
}
