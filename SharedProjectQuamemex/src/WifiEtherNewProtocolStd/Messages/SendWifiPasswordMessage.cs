/*
 * Sends the Wi-Fi network password under type bytes 0x37 0x82, converting it to bytes with the
 * GetAscciConvertedBytes extension.
 */
using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    /// <summary>
    /// Send wifi password
    /// </summary>
    public class SendWifiPasswordMessage : MessageSendingData, ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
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
                return 0x82;
            }
        }

        public override byte[] GetPayload()
        {
            // Unlike the SSID messages, there is no null or empty check here, so that case is left
            // to the extension. int.MaxValue is passed through as its integer argument.
            return WifiEtherConfig.Instance.WifiNetworkPassword.GetAscciConvertedBytes(int.MaxValue);
        }

        /// <summary>
        /// Returns a fixed 10 and is declared without override, so it is a member of this class
        /// alone.
        /// </summary>
        public int ExpectedResponseLength
        {
            get
            {
                return 10;
            }
        }
    }
}
