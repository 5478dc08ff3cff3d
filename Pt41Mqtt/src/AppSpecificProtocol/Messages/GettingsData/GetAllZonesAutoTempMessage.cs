/*
 * Requests the automatic temperature of every zone as one chainable getting-data message with type
 * bytes 227/166. SendAllZonesAutoTempMessage writes the same table using second byte 166.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData
{
    public class GetAllZonesAutoTempMessage : MessageGettingData, IMessageAbleToBeChained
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
                return 166;
            }
        }

        /// <summary>
        /// The reply is a 32-byte table, the same size the sending side fills with one byte per
        /// zone.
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
