using System;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData
{
    /// <summary>
    /// Writes the minimum switching time of hysteresis regulation (minutes): 0x48 0x4D, 1 byte; echoed with reply 0xC8 0x4D.
    /// </summary>
    public class SendMinMinutesHysteresisMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte => 0x48;
        public override byte SecondTypeByte => 0x4D;

        public override byte[] GetPayload()
        {
            return new byte[] { (byte)Math.Round(ComProtocolConfig.Instance.MinMinutesNumberHysteresis) };
        }
    }
}
