/*
 * Requests the low byte of every zone's operation hours with type bytes 227/172.
 * AllZonesOperationHoursLowResponse declares the same pair and merges the bytes into
 * OperationTime.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData.OperationTime
{
    public class GetAllZonesOperationHoursLowMessage : MessageGettingData, IMessageAbleToBeChained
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
                return 172;
            }
        }

        /// <summary>
        /// Expects 32 bytes, the length that AllZonesOperationHoursLowResponse declares as correct.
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
