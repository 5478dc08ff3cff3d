using System;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData
{
    /// <summary>
    /// Writes the PI bandwidth (tenths of a degree): 0x50 0x42, 1 byte; echoed with reply 0xD0 0x42.
    /// </summary>
    public class SendPiBandwidthMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte => 0x50;
        public override byte SecondTypeByte => 0x42;

        public override byte[] GetPayload()
        {
            return new byte[] { (byte)Math.Round(ComProtocolConfig.Instance.PiBandwidth * 10) };
        }
    }
}
