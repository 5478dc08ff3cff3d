/*
 * Requests thermostat settings with type bytes 0x80 and 0x02 and expects a 10-byte response, the
 * length that ThermStatusResponseLengthTenResponse accepts.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages
{
    public class GetThermSettingsMessage : MessageGettingData, IMessageAbleToBeChained
    {
        public override byte FirstTypeByte => 0x80;
        public override byte SecondTypeByte => 0x02;
        public int ExpectedResponsePayloadLength => 10;
    }
}
