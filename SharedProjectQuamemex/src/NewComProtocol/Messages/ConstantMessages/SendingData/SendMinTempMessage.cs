using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData
{
    /// <summary>
    /// Writes the lowest settable temperature (half degrees): 0x4D 0x4E, 1 byte; echoed with reply 0xCD 0x4E.
    /// </summary>
    public class SendMinTempMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte => 0x4D;
        public override byte SecondTypeByte => 0x4E;

        public override byte[] GetPayload()
        {
            return new byte[] { ComProtocolHelper.GetByteFromTemp(ComProtocolConfig.Instance.TempRangeMin) };
        }
    }
}
