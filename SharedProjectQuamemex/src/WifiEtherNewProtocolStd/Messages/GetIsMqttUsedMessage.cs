/*
 * Asks whether MQTT is used, under type pair 0xB7/0x84, tagged for Samsung module configuration
 * only.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class GetIsMqttUsedMessage : MessageGettingData, ISamsungModuleConfigurationMessage
    {
        public override byte FirstTypeByte => 0xB7;
        public override byte SecondTypeByte => 0x84;
    }
}
