using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages
{
    /// <summary>
    /// Reads the program counter: reply 0xC3 0x50, 4 bytes, big-endian; the device raises it when a program changes.
    /// </summary>
    public class GetProgramCounterMessage : MessageGettingData
    {
        public override byte FirstTypeByte => 0xC3;
        public override byte SecondTypeByte => 0x50;
    }
}
