using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData
{
    /// <summary>
    /// Writes whether even/odd week programs are used (1/0): 0x45 0x4F, 1 byte; echoed with reply 0xC5 0x4F.
    /// </summary>
    public class SendIsEvenOddModeSelectedMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte => 0x45;
        public override byte SecondTypeByte => 0x4F;

        public override byte[] GetPayload()
        {
            return new byte[] { (byte)(ComProtocolConfig.Instance.IsEvenOddModeSelected ? 1 : 0) };
        }
    }
}
