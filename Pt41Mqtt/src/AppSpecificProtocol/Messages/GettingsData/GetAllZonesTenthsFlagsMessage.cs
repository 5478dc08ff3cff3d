/*
 * Requests every zone's tenths-flags table as a chainable getting-data message with type bytes
 * 227/170. It differs from the other all-zones requests only in the second byte.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData
{
    public class GetAllZonesTenthsFlagsMessage : MessageGettingData, IMessageAbleToBeChained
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
                return 170;
            }
        }

        /// <summary>
        /// Expects 32 bytes back, one slot per zone as in the other all-zones tables.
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
