/*
 * Requests the default gateway under type pair 0xb7/0x7c, tagged for both Samsung and RM04 module
 * configuration.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class GetDefaultGatewayMessage : MessageGettingData,ISamsungModuleConfigurationMessage,IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte => 0xb7;
        public override byte SecondTypeByte => 0x7c;
    }
}
