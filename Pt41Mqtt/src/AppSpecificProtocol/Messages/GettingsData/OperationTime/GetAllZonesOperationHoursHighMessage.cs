/*
 * Requests the high byte of every zone's operation hours with type bytes 227/171.
 * AllZonesOperationHoursHighResponse declares the same pair and merges the returned bytes into
 * each zone's OperationTime.
 */
using Pt41Mqtt.Data;
using Pt41Mqtt.Domain;
using SharedHelpers;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData.OperationTime
{
    public class GetAllZonesOperationHoursHighMessage : MessageGettingData, IMessageAbleToBeChained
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
                return 171;
            }
        }

        /// <summary>
        /// Expects 32 bytes, the length that AllZonesOperationHoursHighResponse declares as
        /// correct.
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
