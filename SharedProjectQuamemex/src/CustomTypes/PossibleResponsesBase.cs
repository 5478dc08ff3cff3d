using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using System;
using System.Collections.Generic;

namespace SharedProjectQuamemex.CustomTypes
{
    /// <summary>
    /// Each subclass defines the protocol set of one device. Response lookups are keyed by the type
    /// id that the response instance itself reports.
    /// </summary>
    public abstract class PossibleResponsesBase
    {
        /// <summary>
        /// Returns a Dictionary of all Response that have constant length,
        /// All Responses that have constant lenght need to be added in here.
        /// </summary>
        public abstract Dictionary<uint, Func<ResponseBase>> GetPossibleResponsesWithLength();

        /// <summary>
        /// Returns a Dictionary of all Response that have dynamic length,
        /// All Responses that need to have dynamic lenght need to be added in here.
        /// </summary>
        public abstract Dictionary<ushort, Func<ResponsesWithDynamicResponseLength>> GetPossibleResponsesWithDynamicLength();

        /// <summary>
        /// Returns a HashSet of all Message that need to respond to a request of <see cref="SharedProjectQuamemex.NewComProtocol.Messages.Requests.GetAllDataFromDevice"/>
        /// </summary>
        public abstract HashSet<MessageBase> GetAllDataFromDeviceMessages();

        /// <summary>
        /// Returns a HashSet of all Messages that are send when the ConnectPage gets started.
        /// </summary>
        public abstract HashSet<MessageBase> GetInitialMessages();

        /// <summary>
        /// Returns a HashSet of all Message that need to be send to the Device to send all neccessary data to the Device.
        /// </summary>
        public abstract HashSet<MessageBase> SendAllDataToDeviceMessages();

        /// <summary>
        /// Returns a HashSet of all Messages that are send to the Device when a message gets repeated.
        /// </summary>
        public abstract HashSet<MessageBase> GetMessagesToBeSendIfCounterIsTheSame();

        /// <summary>
        /// Use this method to add Responses to the Dictionary of Reponse with constant length.
        /// </summary>
        public static void AddToDict(Dictionary<uint, Func<ResponseBase>> result, Func<ResponseBase> response)
        {
            // The factory is invoked once just to read the type id, and that instance is
            // discarded. Dictionary.Add throws on a duplicate id, so two responses sharing a type
            // id fail at registration.
            result.Add(response().GetTypeUint(), response);
        }

        /// <summary>
        /// Use this method to add Responses to the Dictionary of Reponse with dynamic length.
        /// </summary>
        public static void AddToDict(Dictionary<ushort, Func<ResponsesWithDynamicResponseLength>> result, Func<ResponsesWithDynamicResponseLength> response)
        {
            // Same rule with a ushort key: the factory runs once, and a duplicate type id throws.
            result.Add(response().GetTypeShort(), response);
        }

    }
}
