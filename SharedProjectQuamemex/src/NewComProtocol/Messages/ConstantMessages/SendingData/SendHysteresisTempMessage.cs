using System;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData
{
    /// <summary>
    /// Writes the hysteresis (tenths of a degree): 0x48 0x54, 1 byte; echoed with reply 0xC8 0x54.
    /// </summary>
    public class SendHysteresisTempMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte => 0x48;
        public override byte SecondTypeByte => 0x54;

        public override byte[] GetPayload()
        {
            return new byte[] { (byte)Math.Round(ComProtocolConfig.Instance.HysteresisTemperature * 10) };
        }
    }
}
