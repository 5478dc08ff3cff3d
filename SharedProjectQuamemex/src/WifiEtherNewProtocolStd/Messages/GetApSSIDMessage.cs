/*
 * Requests the access-point SSID under type pair 0x37/0x8c, tagged for both Samsung and RM04
 * module configuration.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class GetApSSIDMessage : MessageGettingData, ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte => 0x37;
        public override byte SecondTypeByte => 0x8c;
    }
}
