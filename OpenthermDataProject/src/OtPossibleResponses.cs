/*
 * Tells the shared communication layer which OpenTherm responses can be parsed and which sets of
 * request messages to send. Two methods build tables of response factories: one keyed by uint for
 * responses of fixed length, and one keyed by ushort holding only the error-history response. Four
 * methods return sets of messages. The read and write sets are filled only when the running app's
 * IsOpt flag is set, and the other two sets are always empty. Each call builds new collections and
 * new instances, so a caller may change what it receives.
 */
using System;
using System.Collections.Generic;
using OpenthermDataProject.OtCommunicationProtocol.Messages.ConstantMessages.GettingData;
using OpenthermDataProject.OtCommunicationProtocol.Messages.ConstantMessages.SendingData;
using OpenthermDataProject.OtCommunicationProtocol.Messages.GettingData;
using OpenthermDataProject.OtCommunicationProtocol.Responses;
using OpenthermDataProject.OtCommunicationProtocol.Responses.ConstantResponses;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;

namespace OpenthermDataProject
{
    public class OtPossibleResponses : PossibleResponsesBase
    {
        /// <summary>
        /// Evaluated when an instance is constructed, so Application.Current must already be an
        /// AppBase by then; an object of another type makes the cast throw InvalidCastException at
        /// construction.
        /// </summary>
        private AppBase currentApp = (AppBase)Application.Current;

        /// <summary>
        /// Stores factories rather than instances so that each lookup can produce a fresh response
        /// object; AddToDict chooses the uint key for each entry.
        /// </summary>
        public override Dictionary<uint, Func<ResponseBase>> GetPossibleResponsesWithLength()
        {
            Dictionary<uint, Func<ResponseBase>> toReturn = new Dictionary<uint, Func<ResponseBase>>();
            AddToDict(toReturn, () => new BoilerTypeResponse());
            AddToDict(toReturn, () => new BuildingIsolationResponse());
            AddToDict(toReturn, () => new EquithermCurveNumberResponse());
            AddToDict(toReturn, () => new EquithermShiftResponse());
            AddToDict(toReturn, () => new MaxUtResponse());
            AddToDict(toReturn, () => new MinUtTempResponse());
            AddToDict(toReturn, () => new GetOpenthermDataResponse());
            AddToDict(toReturn, () => new OpenthermDataWithAverageOutdoorTempResponse());
            AddToDict(toReturn, () => new OpenthermDataWithErrorsResponse());
            AddToDict(toReturn, () => new OpenthermDataWithActualTuvTempResponse());
            AddToDict(toReturn, () => new OpenthermData21LengthResponse());
            return toReturn;
        }


        /// <summary>
        /// Holds only the error-history response, whose length is not fixed, unlike the eleven
        /// registered above.
        /// </summary>
        public override Dictionary<ushort, Func<ResponsesWithDynamicResponseLength>> GetPossibleResponsesWithDynamicLength()
        {
            Dictionary<ushort, Func<ResponsesWithDynamicResponseLength>> toReturn =
                new Dictionary<ushort, Func<ResponsesWithDynamicResponseLength>>();
            AddToDict(toReturn, () => new OpenthermErrorHistoryResponse());
            return toReturn;
        }


        public override HashSet<MessageBase> GetAllDataFromDeviceMessages()
        {
            HashSet<MessageBase> toReturn = new HashSet<MessageBase>();
            // When IsOpt is false the set stays empty, so no read requests are produced.
            if (currentApp.AppWidthDataBaseNotGeneric.IsOpt)
            {
                // Seven read requests: the OpenTherm data block plus one for each of the six
                // settings that are written below.
                toReturn.Add(new GetOpenthermDataMessage());
                toReturn.Add(new GetBoilerTypeMessage());
                toReturn.Add(new GetBuildingIsolationMessage());
                toReturn.Add(new GetEquithermCurveNumberMessage());
                toReturn.Add(new GetEquithermShiftMessage());
                toReturn.Add(new GetMaxUtMessage());
                toReturn.Add(new GetMinUtTempMessage());
            }
            return toReturn;
        }

        /// <summary>
        /// Always an empty set, so no messages are sent at start-up from here.
        /// </summary>
        public override HashSet<MessageBase> GetInitialMessages()
        {
            HashSet<MessageBase> toReturn = new HashSet<MessageBase>();
            return toReturn;
        }

        public override HashSet<MessageBase> SendAllDataToDeviceMessages()
        {
            HashSet<MessageBase> toReturn = new HashSet<MessageBase>();
            // Uses the same gate as the read set; the six settings match the six setting reads,
            // and there is no counterpart to the OpenTherm data request.
            if (currentApp.AppWidthDataBaseNotGeneric.IsOpt)
            {
                toReturn.Add(new SendBoilerTypeMessage());
                toReturn.Add(new SendBuildingIsolationMessage());
                toReturn.Add(new SendEquithermCurveNumberMessage());
                toReturn.Add(new SendEquithermShiftMessage());
                toReturn.Add(new SendMaxUtMessage());
                toReturn.Add(new SendMinUtTempMessage());
            }
            return toReturn;
        }

        /// <summary>
        /// Always returns a new empty set.
        /// </summary>
        public override HashSet<MessageBase> GetMessagesToBeSendIfCounterIsTheSame()
        {
            HashSet<MessageBase> toReturn = new HashSet<MessageBase>();
            return toReturn;
        }
    }
}
