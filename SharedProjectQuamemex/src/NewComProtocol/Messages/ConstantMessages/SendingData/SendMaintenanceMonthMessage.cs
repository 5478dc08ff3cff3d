using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData
{
    /// <summary>
    /// Writes the month of the next maintenance (1..12): 0x44 0x4D, 1 byte; echoed with reply 0xC4 0x4D.
    /// </summary>
    public class SendMaintenanceMonthMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte => 0x44;
        public override byte SecondTypeByte => 0x4D;

        public override byte[] GetPayload()
        {
            return new byte[] { (byte)ComProtocolConfig.Instance.MaintenanceDate.Month };
        }
    }
}
