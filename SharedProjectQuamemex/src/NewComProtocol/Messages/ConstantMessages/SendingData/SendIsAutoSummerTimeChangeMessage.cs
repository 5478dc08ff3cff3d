using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData
{
    /// <summary>
    /// Writes whether summer time is switched automatically (1/0): 0x41 0x53, 1 byte; echoed with reply 0xC1 0x53.
    /// </summary>
    public class SendIsAutoSummerTimeChangeMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte => 0x41;
        public override byte SecondTypeByte => 0x53;

        public override byte[] GetPayload()
        {
            return new byte[] { (byte)(ComProtocolConfig.Instance.IsAutoSummerTimeChageActive ? 1 : 0) };
        }
    }
}
