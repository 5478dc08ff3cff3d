/*
 * Requests the WiFi password under type pair 0xB7/0x82, the pair WifiPasswordResponse also uses,
 * and declares an ExpectedResponsePayloadLength of 6.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class GetWifiPasswordMessage : MessageGettingData,ISamsungModuleConfigurationMessage,IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte => 0xB7;
        public override byte SecondTypeByte => 0x82;

        public int ExpectedResponsePayloadLength => 6;
    }
}
