using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData
{
    /// <summary>
    /// Writes the day of the next maintenance (1..31): 0x44 0x44, 1 byte; echoed with reply 0xC4 0x44.
    /// </summary>
    public class SendMaintenanceDay : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte => 0x44;
        public override byte SecondTypeByte => 0x44;

        public override byte[] GetPayload()
        {
            return new byte[] { (byte)ComProtocolConfig.Instance.MaintenanceDate.Day };
        }
    }
}
