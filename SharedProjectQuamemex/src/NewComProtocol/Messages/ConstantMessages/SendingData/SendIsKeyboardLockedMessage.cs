using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData
{
    /// <summary>
    /// Writes whether the keyboard is locked (1/0): 0x4C 0x4B, 1 byte; echoed with reply 0xCC 0x4B.
    /// </summary>
    public class SendIsKeyboardLockedMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte => 0x4C;
        public override byte SecondTypeByte => 0x4B;

        public override byte[] GetPayload()
        {
            return new byte[] { (byte)(ComProtocolConfig.Instance.IsKeyboardLocked ? 1 : 0) };
        }
    }
}
