/*
 * A getting-data message under type pair 0x37/0xa9 with no long timeout, tagged for both RM04 and
 * Samsung module configuration.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class EndSendingConstantsMessage : MessageGettingData, IRM04ModuleConfigMessage, ISamsungModuleConfigurationMessage
    {
        public override byte FirstTypeByte => 0x37;
        public override byte SecondTypeByte => 0xa9;
    }
}
