/*
 * Response under type pair 0xB6/0x51 whose payload must be exactly one byte. It declares no saving
 * or message behaviour of its own.
 */
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class WiFiModulAbleToSendToSpecificTopicResponse : ResponseBase
    {
        public override byte FirstTypeByte => 0xB6;
        public override byte SecondTypeByte => 0x51;
        public override uint CorrectResponsePayloadLength => 1;
    }
}
