/*
 * Uses the same type bytes as GetThermSettingsMessage, 0x80 and 0x02, but expects 9 bytes, the
 * length that ThermStatusResponseOpt accepts.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages
{
    public class GetThermSettingsMessageOtp : MessageGettingData, IMessageAbleToBeChained
    {
        public override byte FirstTypeByte => 0x80;
        public override byte SecondTypeByte => 0x02;
        public int ExpectedResponsePayloadLength => 9;
    }
}
