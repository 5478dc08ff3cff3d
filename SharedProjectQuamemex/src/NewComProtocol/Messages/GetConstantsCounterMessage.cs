using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages
{
    /// <summary>
    /// Reads the constants counter: reply 0xC3 0x4B, 4 bytes, big-endian; the device raises it when a constant changes.
    /// </summary>
    public class GetConstantsCounterMessage : MessageGettingData
    {
        public override byte FirstTypeByte => 0xC3;
        public override byte SecondTypeByte => 0x4B;
    }
}
