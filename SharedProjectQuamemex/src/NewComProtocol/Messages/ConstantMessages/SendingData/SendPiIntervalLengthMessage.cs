using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData
{
    /// <summary>
    /// Writes the PI interval length (minutes): 0x50 0x49, 1 byte; echoed with reply 0xD0 0x49.
    /// </summary>
    public class SendPiIntervalLengthMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte => 0x50;
        public override byte SecondTypeByte => 0x49;

        public override byte[] GetPayload()
        {
            return new byte[] { (byte)ComProtocolConfig.Instance.PiIntervalLength };
        }
    }
}
