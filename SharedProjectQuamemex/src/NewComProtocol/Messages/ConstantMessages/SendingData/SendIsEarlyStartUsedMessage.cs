using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData
{
    /// <summary>
    /// Writes whether early start is used (1/0): 0x45 0x53, 1 byte; echoed with reply 0xC5 0x53.
    /// </summary>
    public class SendIsEarlyStartUsedMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte => 0x45;
        public override byte SecondTypeByte => 0x53;

        public override byte[] GetPayload()
        {
            return new byte[] { (byte)(ComProtocolConfig.Instance.IsEarlyStartSelected ? 1 : 0) };
        }
    }
}
