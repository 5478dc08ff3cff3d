/*
 * Builds a one-byte payload that selects the module's communication mode under type bytes 0x37
 * 0x78. The AP-mode flag in WifiEtherConfig takes precedence over the stored communication type.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    /// <summary>
    /// enum WifiEtherCommunicationType (0x01 Balancer 0x02 client 0x03 AP)
    /// </summary>
    public class SendCommunicationTypeMessage : MessageSendingData, ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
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
                return 0x78;
            }
        }

        public override byte[] GetPayload()
        {
            // When AP mode is selected, 0x03 is sent whatever the stored type holds.
            if (WifiEtherConfig.Instance.IsApModeSelected)
            {
                return new byte[] { 0x03 };
            }

            // The cast sends the enum's numeric value directly, cut to its low byte. For example,
            // a stored value of 2 goes out as 0x02.
            return new byte[] { (byte)WifiEtherConfig.Instance.WifiEtherCommunicationType }; ;
        }
    }
}
