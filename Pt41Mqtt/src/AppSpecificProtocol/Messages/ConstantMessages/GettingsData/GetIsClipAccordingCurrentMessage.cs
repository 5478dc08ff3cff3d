/*
 * Asks the controller for the clip-according-current setting. It is a constant getting-data
 * message identified by the type byte pair 206/82, the same pair that
 * IsClipAccordingCurrentResponse declares.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.ConstantMessages.GettingsData
{
    public class GetIsClipAccordingCurrentMessage : ConstantMessageGettingDataBase
    {
        public override byte FirstTypeByte
        {
            get
            {
                return 206;
            }
        }

        public override byte SecondTypeByte
        {
            get
            {
                return 82;
            }
        }
    }
}
