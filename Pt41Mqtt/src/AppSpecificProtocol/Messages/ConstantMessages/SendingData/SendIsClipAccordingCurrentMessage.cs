/*
 * Sends the clip-according-current switch to the controller as a one-byte constant message with
 * type bytes 78/82. The value is read from Pt41SharedConfig when the payload is built.
 */
using Pt41Shared;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.ConstantMessages.SendingData
{
    public class SendIsClipAccordingCurrentMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte
        {
            get { return 78; }
        }

        public override byte SecondTypeByte
        {
            get { return 82; }
        }

        public override byte[] GetPayload()
        {
            // Active maps to 65 and inactive to 78. IsClipAccordingCurrentResponse reads only 65
            // as active, so any other byte comes back as off.
            return new[] { (byte)(Pt41SharedConfig.Instance.IsClipAccordingCurrentActive ? 65 : 78) };
        }
    }
}
