/*
 * Sends the temperature correction as a one-byte message with type bytes 75/84. The value comes
 * from ComProtocolConfig rather than Pt41SharedConfig, unlike the other constant senders.
 */
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.ConstantMessages.SendingData
{
    public class SendTempCorrectionMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte
        {
            get { return 75; }
        }

        public override byte SecondTypeByte
        {
            get { return 84; }
        }

        public override byte[] GetPayload()
        {
            // Uses GetByteFromTempCorrection, a different helper from the plain temperature one.
            // TempCorrectionResponse decodes the reply with GetCorrectionTempFromByte.
            return new[] { ComProtocolHelper.GetByteFromTempCorrection(ComProtocolConfig.Instance.TempCorrection) };
        }
    }
}
