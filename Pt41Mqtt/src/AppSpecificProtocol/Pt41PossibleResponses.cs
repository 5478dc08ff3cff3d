/*
 * Describes the Pt41 protocol to the shared container in five sets. One maps keys to factories for
 * fixed-length responses; dynamic-length responses have no entries. The other sets list requests
 * that read every value from the device, messages sent first, messages that write local values
 * back, and reads to repeat when a counter is unchanged. Every method builds a new collection on
 * each call, so callers can change what they get without affecting later calls.
 */
using System;
using System.Collections.Generic;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol;
using Pt41Mqtt.Data;
using SharedProjectQuamemex.NewComProtocol.Messages;
using Pt41Mqtt.AppSpecificProtocol.Messages.ConstantMessages.GettingsData;
using Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData;
using Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData.OperationTime;
using Pt41Mqtt.AppSpecificProtocol.Messages.SendingData;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.NewComProtocol.Responses;
using Pt41Mqtt.AppSpecificProtocol.Messages.ConstantMessages.SendingData;
using Pt41Mqtt.AppSpecificProtocol.Responses;
using Pt41Mqtt.AppSpecificProtocol.Responses.ConstantResponses;
using Pt41Mqtt.AppSpecificProtocol.Responses.OperationTime;

namespace Pt41Mqtt.AppSpecificProtocol
{
    public class Pt41PossibleResponses : PossibleResponsesBase
    {
        /// <summary>
        /// Each entry holds a factory rather than an instance, so the caller can make a new
        /// response object when it needs one; the key for each entry is chosen by AddToDict.
        /// </summary>
        public override Dictionary<uint, Func<ResponseBase>> GetPossibleResponsesWithLength()
        {
            var returnList = new Dictionary<uint, Func<ResponseBase>>();

            AddToDict(returnList, () => new IsClipAccordingCurrentResponse());
            AddToDict(returnList, () => new ConnectedByResponse());
            AddToDict(returnList, () => new KeepingTempResponse());
            AddToDict(returnList, () => new RegulationPeriodResponse());
            AddToDict(returnList, () => new TempCorrectionResponse());
            AddToDict(returnList, () => new ValveBoilerHystResponse());
            AddToDict(returnList, () => new AllZonesAutoTempResponse());
            AddToDict(returnList, () => new AllZonesCurrentTempResponse());
            AddToDict(returnList, () => new AllZonesFlagsResponse());
            AddToDict(returnList, () => new AllZonesManuTempResponse());
            AddToDict(returnList, () => new AllZonesTenthsFlagsResponse());
            // Both DataUpdate variants are registered next to their plain counterparts. They have
            // their own second type byte but decode the payload with the same save logic.
            AddToDict(returnList, () => new AllZonesTenthsFlagsWithDataUpdateResponse());
            AddToDict(returnList, () => new AllZonesCurrentTempWithDataUpdateResponse());
            AddToDict(returnList, () => new AllZonesOperationHoursHighResponse());
            AddToDict(returnList, () => new AllZonesOperationHoursLowResponse());
            AddToDict(returnList, () => new AllZonesOperationMinutesResponse());
            AddToDict(returnList, () => new UtClockManageResponse());

            return returnList;
        }

        /// <summary>
        /// Returns an empty map, not null, so no Pt41 response is decoded with a variable payload
        /// length.
        /// </summary>
        public override Dictionary<ushort, Func<ResponsesWithDynamicResponseLength>> GetPossibleResponsesWithDynamicLength()
        {
            return new Dictionary<ushort, Func<ResponsesWithDynamicResponseLength>>();
        }

        /// <summary>
        /// Holds five single-value settings reads followed by eight per-zone reads. Operation time
        /// is read in three parts: high hours, low hours and minutes.
        /// </summary>
        public override HashSet<MessageBase> GetAllDataFromDeviceMessages()
        {
            return new HashSet<MessageBase>()
            {
                new GetIsClipAccordingCurrentMessage(),
                new GetKeepingTempMessage(),
                new GetRegulationPeriodMessage(),
                new GetTempCorrectionMessage(),
                new GetValveBoilerHystMessage(),
                new GetAllZonesAutoTempMessage(),
                new GetAllZonesCurrentTempMessage(),
                new GetAllZonesFlagsMessage(),
                new GetAllZonesManuTempMessage(),
                new GetAllZonesTenthsFlagsMessage(),
                new GetAllZonesOperationHoursHighMessage(),
                new GetAllZonesOperationHoursLowMessage(),
                new GetAllZonesOperationMinutesMessage(),
            };
        }

        /// <summary>
        /// Sent before the other sets; the meaning of the false argument comes from
        /// SendConnectedByType itself.
        /// </summary>
        public override HashSet<MessageBase> GetInitialMessages()
        {
            return new HashSet<MessageBase>()
            {
                new SendConnectedByType(false),
                new UniqueNumberMqttPasswordMessage(),
            };
        }

        /// <summary>
        /// Writes back only values the user can edit: the five settings plus auto temperature,
        /// flags and manual temperature. Current temperature, tenths flags and operation time are
        /// read from the device but never sent.
        /// </summary>
        public override HashSet<MessageBase> SendAllDataToDeviceMessages()
        {
            return new HashSet<MessageBase>()
            {
                new SendIsClipAccordingCurrentMessage(),
                new SendKeepingTempMessage(),
                new SendRegulationPeriodMessage(),
                new SendTempCorrectionMessage(),
                new SendValveBoilerHystMessage(),
                new SendAllZonesAutoTempMessage(),
                new SendAllZonesFlagsMessage(),
                new SendAllZonesManuTempMessage(),
            };
        }

        /// <summary>
        /// The eight per-zone reads from GetAllDataFromDeviceMessages without the five settings
        /// reads. On an unchanged counter, only zone data is refreshed.
        /// </summary>
        public override HashSet<MessageBase> GetMessagesToBeSendIfCounterIsTheSame()
        {
            return new HashSet<MessageBase>()
            {
                new GetAllZonesAutoTempMessage(),
                new GetAllZonesCurrentTempMessage(),
                new GetAllZonesFlagsMessage(),
                new GetAllZonesManuTempMessage(),
                new GetAllZonesTenthsFlagsMessage(),
                new GetAllZonesOperationHoursHighMessage(),
                new GetAllZonesOperationHoursLowMessage(),
                new GetAllZonesOperationMinutesMessage(),
            };
        }
    }
}
