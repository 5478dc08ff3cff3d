/*
 * Tells the PT32 WiFi protocol layer which responses it can decode and which batches of messages
 * to send. The response table is a dictionary of factories, one per fixed-length response type,
 * and there are no dynamic-length responses. The read and write batches start with a common core
 * of messages. The batch then grows with the device type, the OPT flag and the inner data sender
 * type. When the current application object is null, the batch holds only the core messages.
 * Results are hash sets, so which near-identical messages are kept depends on MessageBase
 * equality.
 */
using System;
using System.Collections.Generic;
using Pt32WifiMqtt.AppSpecificProtocol.Messages;
using Pt32WifiMqtt.AppSpecificProtocol.Messages.ConstantMessages.GettingData;
using Pt32WifiMqtt.AppSpecificProtocol.Messages.ConstantMessages.SendingData;
using Pt32WifiMqtt.AppSpecificProtocol.Responses;
using Pt32WifiMqtt.AppSpecificProtocol.Responses.ThermSettings;
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.GettingData;
using SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Responses.ConstantResponses;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;

namespace Pt32WifiMqtt.AppSpecificProtocol
{
    public class Pt32WifiPossibleResponses : PossibleResponsesBase
    {
        /// <summary>
        /// Each factory is handed to AddToDict, which chooses the key, so the keys do not appear
        /// here. The decoder can call a factory to get a fresh response instance for each frame.
        /// </summary>
        public override Dictionary<uint, Func<ResponseBase>> GetPossibleResponsesWithLength()
        {
            // Adding a response type means adding one more AddToDict line here; without it, frames
            // of that type have no factory in the table.
            var d = new Dictionary<uint, Func<ResponseBase>>();
            AddToDict(d, () => new IsClimaModelSelectedResponse());
            AddToDict(d, () => new RegulationTypeResponse());
            AddToDict(d, () => new TempCorrectionResponse());
            AddToDict(d, () => new LanguageResponse());
            AddToDict(d, () => new UniqueNumberResponse());
            AddToDict(d, () => new ThermStatusResponse());
            AddToDict(d, () => new HistoryDataResponse());
            AddToDict(d, () => new GeofenceTempResponse());
            AddToDict(d, () => new ServiceWorkerNameResponse());
            AddToDict(d, () => new ServiceWorkerPhoneNumberResponse());
            AddToDict(d, () => new AverageTempForHeatingPt59Response());
            AddToDict(d, () => new AverageTempForSummerPt59Response());
            AddToDict(d, () => new ThermStatusResponseOpt());
            AddToDict(d, () => new ThermStatusResponseLengthTenResponse());
            return d;
        }
        /// <summary>
        /// Always empty, because none of these responses has a variable payload length.
        /// </summary>
        public override Dictionary<ushort, Func<ResponsesWithDynamicResponseLength>> GetPossibleResponsesWithDynamicLength()
        {
            return new Dictionary<ushort, Func<ResponsesWithDynamicResponseLength>>();
        }
        /// <summary>
        /// Builds the batch of read requests used to pull the full configuration from the
        /// thermostat.
        /// </summary>
        public override HashSet<MessageBase> GetAllDataFromDeviceMessages()
        {
            var hashSet = new HashSet<MessageBase>();
            hashSet.Add(new GetIsClimaModeMessage());
            hashSet.Add(new GetRegulationTypeMessage());
            hashSet.Add(new GetThermSettingsMessage());
            hashSet.Add(new GetKeyboardLockPinMessage());
            hashSet.Add(new GetIsKeyboardLockedMessage());
            hashSet.Add(new UtClockManageMessage(false));
            hashSet.Add(new GetIsEvenOddModeSelectedMessage());
            hashSet.Add(new GetGeofenceTempMessage());

            hashSet.Add(new GetAverageTempForHeatingPt59());
            hashSet.Add(new GetAverageTempForSummerPt59());

            // Without an application object the device type and OPT flag cannot be checked, so
            // only the core requests are returned.
            if (_currenApp == null)
            {
                return hashSet;
            }

            // Opentherm devices never get the language or temperature-correction reads; every
            // other device type does.
            if (_currenApp.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceType != WebModels.Enums.DeviceType.Opentherm)
            {
                hashSet.Add(new GetLanguageMessage());
                hashSet.Add(new GetTempCorrectionMessage());
            }

            // GetThermSettingsMessageOtp is added alongside the plain GetThermSettingsMessage, not
            // instead of it.
            if (_currenApp.AppWidthDataBaseNotGeneric.IsOpt)
            {
                hashSet.Add(new GetThermSettingsMessageOtp());
            }

            // Only PT32WIFI2 gets the service-worker name and phone reads.
            if (_currenApp.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceType == WebModels.Enums.DeviceType.PT32WIFI2)
            {
                hashSet.Add(new GetServiceWorkerNameMessage());
                hashSet.Add(new GetServiceWorkerPhoneMessage());
            }

            // This check reads Pt32SpecificData rather than _currenApp, and it is reached only
            // when _currenApp is not null. Any sender type other than WifiBluetooth adds the SSID,
            // AP SSID, MAC, configuration-state and device-config reads.
            if (Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen.InnerDataSenderType != SharedProjectQuamemex.DataSenders.InnerDataSenderType.WifiBluetooth)
            {
                hashSet.Add(new GetSsidMessage());
                hashSet.Add(new GetApSSIDMessage());
                hashSet.Add(new GetMacAddressMessage());
                hashSet.Add(SharedProjectQuamemex.Helpers.ComProtocolHelpers.GetCorrectMesageBasedOnModuleTypeHelper.GetConfigurationStateMessage());
                hashSet.Add(new GetCurrentDeviceConfigMessage());
            }
            return hashSet;
        }

        /// <summary>
        /// Holds only the unique-number request, which is answered by UniqueNumberResponse.
        /// </summary>
        public override HashSet<MessageBase> GetInitialMessages()
        {
            return new HashSet<MessageBase>
            {
                new GetPT32WIFIUniqueNumberMessage()
            };
        }
        /// <summary>
        /// Set once when the object is built. A null App.Current gives null here, which the
        /// builders check for. A non-null App.Current that is not an AppBase makes the constructor
        /// throw InvalidCastException.
        /// </summary>
        readonly AppBase _currenApp = (AppBase)App.Current;
        /// <summary>
        /// Builds the batch of write messages that push the stored configuration to the device; it
        /// uses the same null and device-type gating as the read batch.
        /// </summary>
        public override HashSet<MessageBase> SendAllDataToDeviceMessages()
        {
            var hashSet = new HashSet<MessageBase>();
            hashSet.Add(new SendIsClimaModeMessage());
            hashSet.Add(new SendRegulationTypeMessage());
            hashSet.Add(new GetPortNumberMessage());
            hashSet.Add(new UtClockManageMessage(false));
            hashSet.Add(new SendIsEvenOddModeSelectedMessage());
            hashSet.Add(new SendGeofenceTempMessage());

            hashSet.Add(new SendKeyboardLockPinMessage());
            hashSet.Add(new SendIsKeyboardLockedMessage());
            // The therm-status write is built from the current IsGeofenceTempActivated flag, so
            // that flag must be set before this method is called.
            hashSet.Add(MessagesHelper.GetSendThermStatusMessage(ComProtocolConfig.Instance.IsGeofenceTempActivated));


            // With no application object, only the writes above are sent.
            if (_currenApp == null)
            {
                return hashSet;
            }

            // Same Opentherm exclusion as in the read batch, for language and temperature
            // correction.
            if (_currenApp.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceType != WebModels.Enums.DeviceType.Opentherm)
            {
                hashSet.Add(new SendLanguageMessage());
                hashSet.Add(new SendTempCorrectionMessage());
            }

            // For PT32WIFI2, the average-temperature writes are added here. In the read batch the
            // matching reads are part of the core set.
            if (_currenApp.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceType == WebModels.Enums.DeviceType.PT32WIFI2)
            {
                hashSet.Add(new SendServiceWorkerNameMessage());
                hashSet.Add(new SendServiceWorkerPhoneMessage());
                hashSet.Add(new SendAverageTempForSummerPt59());
                hashSet.Add(new SendAverageTempForHeatingPt59());
            }
            MessagesHelper.GetSendThermStatusMessage(false);
            return hashSet;
        }

        /// <summary>
        /// Holds the therm-settings and auto summer-time reads.
        /// </summary>
        public override HashSet<MessageBase> GetMessagesToBeSendIfCounterIsTheSame()
        {
            return new HashSet<MessageBase>
            {
                new GetThermSettingsMessage(),
                new GetIsAutoSummerTimeChangeMessage()
            };
        }
    }
}
