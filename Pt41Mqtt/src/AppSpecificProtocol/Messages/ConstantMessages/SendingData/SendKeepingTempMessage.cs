/*
 * Sends the keeping temperature from Pt41SharedConfig as a one-byte constant message with type
 * bytes 84/86.
 */
using Pt41Shared;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.ConstantMessages.SendingData
{
    public class SendKeepingTempMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte
        {
            get { return 84; }
        }

        public override byte SecondTypeByte
        {
            get { return 86; }
        }

        public override byte[] GetPayload()
        {
            // The value is encoded with ComProtocolHelper.GetByteFromTemp. KeepingTempResponse
            // decodes the reply with GetTempFromByte from the same helper.
            return new[] { ComProtocolHelper.GetByteFromTemp(Pt41SharedConfig.Instance.KeepingTemp) };
        }
    }
}
