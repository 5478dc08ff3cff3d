/*
 * Registers the Wi-Fi/Ethernet response types the protocol layer can recognise, in two tables of
 * factories. One table is keyed by UInt32 and holds the fixed-length responses. The other is keyed
 * by UInt16 and holds responses whose payload length varies. The inherited AddToDict adds each
 * factory to the given table. The message-set overrides all return empty sets, so this class
 * supplies response lookup only.
 */
using System;
using System.Collections.Generic;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses;
using Xamarin.Forms;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using static SharedProjectQuamemex.Data.WifiConverterDeviceTypeHelper;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd
{
    /// <summary>
    /// The app reference is read once, when the instance is created.
    /// </summary>
    public class WifiEtherPossibleResponses : SharedProjectQuamemex.CustomTypes.PossibleResponsesBase
    {
        /// <summary>
        /// A null Application.Current leaves this field null, but a current application that is not
        /// an AppBase makes the cast throw during construction.
        /// </summary>
        private AppBase currentApp = (AppBase)Xamarin.Forms.Application.Current;

        /// <summary>
        /// A new dictionary is built on each call. It stores factories, not instances, so each
        /// invocation yields a fresh response object.
        /// </summary>
        public override Dictionary<UInt32, Func<SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces.ResponseBase>> GetPossibleResponsesWithLength()
        {

            var result = new Dictionary<UInt32, Func<SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces.ResponseBase>>();

            // The registration order here has no effect on lookup, because entries are found by
            // their key.
            AddToDict(result, () => new MqttServerIpAddressResponse());
            AddToDict(result, () => new CodingTypeResponse());
            AddToDict(result, () => new FindNetWorksSamsungRespone());
            AddToDict(result, () => new CommunicationTypeNetworkResponse());
            AddToDict(result, () => new ConfigFailedAtStartResponse());
            AddToDict(result, () => new ConfigNotYetDoneResponse());
            AddToDict(result, () => new ConnectedButUnableToGetIpAddressResponse());
            AddToDict(result, () => new DefaultGatewayResponse());
            AddToDict(result, () => new DHCPResponse());
            AddToDict(result, () => new DNSReponse());
            AddToDict(result, () => new FactoryResetErrorResponse());
            AddToDict(result, () => new IpAddresResponse());
            AddToDict(result, () => new NetworkMaskResponse());
            AddToDict(result, () => new NotConnectedUnableToReadIPResponse());
            AddToDict(result, () => new PortNumberResponse());
            AddToDict(result, () => new TestAndWifiNotConnectedResponse());
            AddToDict(result, () => new TestResponse());
            AddToDict(result, () => new UnableToConnectMqttResponse());
            AddToDict(result, () => new UnableToConnectToEthNetResponse());
            AddToDict(result, () => new UnableToConnectToWifiResponse());
            AddToDict(result, () => new UnableToEnterTransparentModeResponse());
            AddToDict(result, () => new UnableToLeaveTransparentModeResponse());
            AddToDict(result, () => new WifiModelNotOnBoardResponse());
            // WifiPasswordResponse is registered here and again in the dynamic-length table, so it
            // can be found through either path.
            AddToDict(result, () => new WifiPasswordResponse());
            AddToDict(result, () => new WifiModulConfiguraionStateResponse());
            AddToDict(result, () => new WifiModulConfiguraionStateSamsungResponse());
            AddToDict(result, () => new WifiModulConfiguraionStateSamsungTopicVariableResponse());
            AddToDict(result, () => new UnableToDisconnectFromMqttResponse());
            AddToDict(result, () => new WifiModulDidNotAnswerResponse());
            AddToDict(result, () => new SamsungConnectResponse());
            AddToDict(result, () => new SamsungConnectTopicVariableResponse());
            AddToDict(result, () => new IsMqttSelectedResponse());
            AddToDict(result, () => new MacAddressResponse());
            AddToDict(result, () => new MqttPasswordResponse());
            AddToDict(result, () => new WiFiModulAbleToSendToSpecificTopicResponse());
            AddToDict(result, () => new IdentificationOfDeviceConnectedToWiFiModuleResponse());

            return result;
        }

        /// <summary>
        /// Holds the variable-length responses, keyed by UInt16 rather than UInt32, and is rebuilt
        /// on each call.
        /// </summary>
        public override Dictionary<UInt16, Func<SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces.ResponsesWithDynamicResponseLength>> GetPossibleResponsesWithDynamicLength()
        {
            var result = new Dictionary<UInt16, Func<SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces.ResponsesWithDynamicResponseLength>>();

            // This is the second registration of WifiPasswordResponse. The first is in the
            // fixed-length table.
            AddToDict(result, () => new WifiPasswordResponse());
            AddToDict(result, () => new GetCurrentDeviceConfigResponse());
            AddToDict(result, () => new SsidResponse());
            AddToDict(result, () => new ApPasswordResponse());
            AddToDict(result, () => new ApSSIDResponse());
            AddToDict(result, () => new MqttUsernameResponse());

            return result;
        }

        /// <summary>
        /// Returns a new, empty set in every path.
        /// </summary>
        public override HashSet<MessageBase> GetAllDataFromDeviceMessages()
        {
            var messages = new HashSet<MessageBase>();

            // Without an AppBase app there is no selected device to look at, so the empty set is
            // returned early.
            if (currentApp == null)
            {
                return messages;
            }

            var device = currentApp.AppSpecificData.AppWidthDataNotGen.SelectedDevice;

            // The discard evaluates IsWifiModuleOnBoard without keeping its result, and no message
            // is added either way.
            _ = device.IsWifiModuleOnBoard;

            return messages;
        }

        public override HashSet<MessageBase> GetInitialMessages()
        {
            var messages = new HashSet<MessageBase>();

            // The Samsung-module flag is read into a local, but the set returned below is still
            // empty.
            var isSamsungModuleOnBoard = WifiEtherConfig.Instance.IsSamsungModuleOnBoard;

            return messages;
        }

        /// <summary>
        /// Returns a new empty set, so callers that add to it do not share state.
        /// </summary>
        public override HashSet<MessageBase> SendAllDataToDeviceMessages()
        {
            var result = new HashSet<MessageBase>();


            return result;
        }

        /// <summary>
        /// Returns a new empty set on each call.
        /// </summary>
        public override HashSet<MessageBase> GetMessagesToBeSendIfCounterIsTheSame()
        {
            var result = new HashSet<MessageBase>();

            return result;
        }
    }
}
