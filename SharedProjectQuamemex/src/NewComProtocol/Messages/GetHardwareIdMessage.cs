using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages
{
    /// <summary>
    /// Reads the hardware id of the paired unit: reply 0xC8 0x49, 4 bytes.
    /// </summary>
    public class GetHardwareIdMessage : MessageGettingData
    {
        public override byte FirstTypeByte => 0xC8;
        public override byte SecondTypeByte => 0x49;
    }
}
