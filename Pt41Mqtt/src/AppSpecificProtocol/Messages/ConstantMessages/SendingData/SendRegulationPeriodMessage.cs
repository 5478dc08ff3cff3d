/*
 * Sends the regulation period from Pt41SharedConfig as a one-byte constant message with type bytes
 * 84/82.
 */
using Pt41Shared;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.ConstantMessages.SendingData
{
    public class SendRegulationPeriodMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte
        {
            get { return 84;  }
        }

        public override byte SecondTypeByte
        {
            get { return 82; }
        }

        public override byte[] GetPayload()
        {
            // The period goes on the wire doubled, so 30 seconds becomes byte 60.
            // RegulationPeriodResponse halves it with integer division, so a received 61 is stored
            // as 30.
            return new []{(byte)(Pt41SharedConfig.Instance.RegulationPeriodSeconds*2)};
        }
    }
}
