/*
 * Asks for the list of visible networks under type pair 0x37/0x18. It declares the response length
 * unknown because the reply varies, uses a ResponseTimeout of 60000, and is tagged for both
 * modules.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class FindNetworksMessage : MessageGettingData, IMessageWithUnknownResponseLength, IMessageWithLongResponseTime, IRM04ModuleConfigMessage,ISamsungModuleConfigurationMessage
    {
        public override byte FirstTypeByte => 0x37;
        public override byte SecondTypeByte => 0x18;

        public int ResponseTimeout => 60000;
    }
}
