/*
 * Requests the minutes part of every zone's operation time with type bytes 227/173.
 * AllZonesOperationMinutesResponse declares the same pair and writes these minutes into
 * OperationTime.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData.OperationTime
{
    public class GetAllZonesOperationMinutesMessage : MessageGettingData, IMessageAbleToBeChained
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
                return 173;
            }
        }

        /// <summary>
        /// Expects 32 bytes, the length that AllZonesOperationMinutesResponse declares as correct.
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
