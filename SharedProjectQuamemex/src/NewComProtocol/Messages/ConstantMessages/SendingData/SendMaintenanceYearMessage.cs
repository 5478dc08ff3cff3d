using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData
{
    /// <summary>
    /// Writes the year of the next maintenance (year - 2000): 0x44 0x59, 1 byte; echoed with reply 0xC4 0x59.
    /// </summary>
    public class SendMaintenanceYearMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte => 0x44;
        public override byte SecondTypeByte => 0x59;

        public override byte[] GetPayload()
        {
            return new byte[] { (byte)(ComProtocolConfig.Instance.MaintenanceDate.Year - 2000) };
        }
    }
}
