using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages
{
    /// <summary>
    /// Reads the base counter: reply 0xC3 0x43, 4 bytes, big-endian; the device raises it on every change.
    /// </summary>
    public class GetBaseCounterMessage : MessageGettingData
    {
        public override byte FirstTypeByte => 0xC3;
        public override byte SecondTypeByte => 0x43;
    }
}
