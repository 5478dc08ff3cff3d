/*
 * Requests the access-point password under type pair 0x37/0x8d, the same pair
 * SendApPasswordMessage uses for writing it.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class GetApPasswordMessage:MessageGettingData,ISamsungModuleConfigurationMessage,IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte => 0x37;
        public override byte SecondTypeByte => 0x8d;
    }
}
