/*
 * Requests every zone's tenths-flags table under type bytes 227/175. This code is separate from
 * the plain 227/170 request, so the controller can distinguish the two.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData
{
    public class GetAllZonesTenthsFlagsWithDataUpdateMessage : MessageGettingData, IMessageAbleToBeChained
    {
        public override byte FirstTypeByte
        {
            get
            {
                return 227;
            }
        }

        public override byte SecondTypeByte
        {
            get
            {
                return 175;
            }
        }

        /// <summary>
        /// Expects a 32-byte reply, like the other all-zones requests.
        /// </summary>
        public int ExpectedResponsePayloadLength
        {
            get
            {
                return 32;
            }
        }
    }
}
