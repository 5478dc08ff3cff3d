using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages
{
    /// <summary>
    /// Reads the heating-circuit (UT) operating time, first resetting it when asked: 0x55 0x43,
    /// payload [1 = reset, 0 = read]; reply 0xD5 0x43 (UtClockManageResponse).
    /// </summary>
    public class UtClockManageMessage : MessageSendingData
    {
        private readonly bool _shouldReset;

        public UtClockManageMessage(bool shouldReset)
        {
            _shouldReset = shouldReset;
        }

        public override byte FirstTypeByte => 0x55;
        public override byte SecondTypeByte => 0x43;

        public override byte[] GetPayload()
        {
            return new byte[] { (byte)(_shouldReset ? 1 : 0) };
        }
    }
}
