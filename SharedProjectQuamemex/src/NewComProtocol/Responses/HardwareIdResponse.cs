using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Responses
{
    /// <summary>
    /// Reply to GetHardwareIdMessage: 0xC8 0x49, 4 bytes of the paired unit's id; nothing in the
    /// app keeps it, the reply only tells that the unit answers.
    /// </summary>
    public class HardwareIdResponse : ResponseBase
    {
        public override byte FirstTypeByte => 0xC8;
        public override byte SecondTypeByte => 0x49;
        public override uint CorrectResponsePayloadLength => 4;
    }
}
