/*
 * Requests the DNS setting under type pair 0xB7/0x7d, tagged for both Samsung and RM04 module
 * configuration.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class GetDnsMessage : MessageGettingData, ISamsungModuleConfigurationMessage,IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte => 0xB7;
        public override byte SecondTypeByte => 0x7d;
    }
}
