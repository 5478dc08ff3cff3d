using System;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData
{
    /// <summary>
    /// Writes the minimum switching time of PI regulation (minutes): 0x50 0x4D, 1 byte; echoed with reply 0xD0 0x4D.
    /// </summary>
    public class SendMinMinutesNumberPiMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte => 0x50;
        public override byte SecondTypeByte => 0x4D;

        public override byte[] GetPayload()
        {
            return new byte[] { (byte)Math.Round(ComProtocolConfig.Instance.MinMinutesNumberPi) };
        }
    }
}
