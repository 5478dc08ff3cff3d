/*
 * Requests every zone's current temperature under type bytes 227/174. This is a separate code from
 * the plain 227/169 request, so the controller can tell this message apart from
 * GetAllZonesCurrentTempMessage.
 */
using Pt41Mqtt.Data;
using Pt41Mqtt.Domain;
using SharedHelpers;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData
{
    public class GetAllZonesCurrentTempWithDataUpdateMessage : MessageGettingData, IMessageAbleToBeChained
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
                return 174;
            }
        }

        /// <summary>
        /// Like the other all-zones requests, this expects a 32-byte reply.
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
