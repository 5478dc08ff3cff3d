/*
 * Requests the MQTT server IP address under type pair 0xB7/0x85, tagged for both Samsung and RM04
 * module configuration.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class GetMqttServerIpAddressMessage : MessageGettingData, ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte => 0xB7;
        public override byte SecondTypeByte => 0x85;
    }
}
