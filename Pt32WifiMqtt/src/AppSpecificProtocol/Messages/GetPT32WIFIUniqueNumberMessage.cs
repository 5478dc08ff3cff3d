/*
 * Declares a chainable data request with type bytes 0x80 and 0x2e that expects a 14-byte response
 * payload.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages
{
    public class GetPT32WIFIUniqueNumberMessage : MessageGettingData, IMessageAbleToBeChained
    {
        public override byte FirstTypeByte => 0x80;
        public override byte SecondTypeByte => 0x2e;
        public int ExpectedResponsePayloadLength => 14;
    }
}
