using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.GettingData
{
    /// <summary>
    /// Reads whether the keyboard is locked (1/0): reply 0xCC 0x4B, 1 byte.
    /// </summary>
    public class GetIsKeyboardLockedMessage : ConstantMessageGettingDataBase
    {
        public override byte FirstTypeByte => 0xCC;
        public override byte SecondTypeByte => 0x4B;
    }
}
