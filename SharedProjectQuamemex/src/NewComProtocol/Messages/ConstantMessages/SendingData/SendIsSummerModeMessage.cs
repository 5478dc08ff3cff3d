using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData
{
    /// <summary>
    /// Writes whether summer mode (heating off) is on (1/0): 0x53 0x4D, 1 byte; echoed with reply 0xD3 0x4D.
    /// </summary>
    public class SendIsSummerModeMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte => 0x53;
        public override byte SecondTypeByte => 0x4D;

        public override byte[] GetPayload()
        {
            return new byte[] { (byte)(ComProtocolConfig.Instance.IsNormalNotSummerMode ? 0 : 1) };
        }
    }
}
