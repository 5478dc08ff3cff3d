/*
 * Sends one flag byte under type bytes 0x37 0x84: 0x01 when ShouldConnectToMqtt is set, otherwise
 * 0x00. Unlike its neighbours, this message implements only ISamsungModuleConfigurationMessage and
 * not IRM04ModuleConfigMessage.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    /// <summary>
    /// Send is mqtt used bool
    /// </summary>
    public class SendIsMqttUsedMessage : MessageSendingData, ISamsungModuleConfigurationMessage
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
                return 0x84;
            }
        }

        public override byte[] GetPayload()
        {
            return new byte[] { (WifiEtherConfig.Instance.ShouldConnectToMqtt) ? (byte)0x01 : (byte)0x00 };
        }
    }
}
