using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData
{
    /// <summary>
    /// Writes the highest settable temperature (half degrees): 0x4D 0x58, 1 byte; echoed with reply 0xCD 0x58.
    /// </summary>
    public class SendMaxTempMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte => 0x4D;
        public override byte SecondTypeByte => 0x58;

        public override byte[] GetPayload()
        {
            return new byte[] { ComProtocolHelper.GetByteFromTemp(ComProtocolConfig.Instance.TempRangeMax) };
        }
    }
}
