/*
 * Handles the three-byte reply to a connect request, with type bytes 0xB7 and 0x21. SaveAction
 * clears IsError and, for a valid payload, passes the bytes on to a new
 * WifiModulConfiguraionStateSamsungResponse. GetMesssage turns byte 2 into a status: 0 shows a
 * success dialog and returns Ok, while codes 1 to 7 set ErrorMsg and IsError and return that text
 * as an Error. Only the save resets IsError, so it should run before each GetMesssage call.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System;
using SharedHelpers;
using static SharedProjectQuamemex.LocalizationManager.SharedStrings;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class SamsungConnectResponse : ResponseSavingDataSync, IResponseShowingMessageBasedOnPayload
    {
        public override byte FirstTypeByte => (byte)0xB7;
        public override byte SecondTypeByte => 0x21;

        public override uint CorrectResponsePayloadLength => 3;

        /// <summary>
        /// Set to true by GetMesssage when a code yields an error text; cleared only by
        /// SaveSamsungConnectResponse.
        /// </summary>
        public bool IsError { get; set; } = false;
        public string ErrorMsg { get; set; }

        public override Action<byte[]> SaveAction => SaveSamsungConnectResponse;



        protected void SaveSamsungConnectResponse(byte[] payload)
        {
            IsError = false;
            if (!VerifyPayload(payload, 3))
            {
                return;
            }
            // The state response's saver receives the same three bytes; this class stores nothing
            // itself.
            new WifiModulConfiguraionStateSamsungResponse().SaveAction.Invoke(payload);
            

        }



        public  ResponseWithMessageData GetMesssage(byte[] data)
        {
            ErrorMsg = string.Empty;

            // data must hold at least three bytes, or indexing throws IndexOutOfRangeException.
            switch (data[2])
            {
                case 0:
                    DialogsManager.ShowSuccess(Connected);
                    break;
                case 1:
                    ErrorMsg = WiFiEtherStrings.UnableToConnectToEthernetNetwork;
                    break;
                case 2:
                    ErrorMsg = WiFiEtherStrings.UnableToConnectToWifiWifiEther;
                    break;
                case 3:

                    ErrorMsg = WiFiEtherStrings.UnableToStartApMode;
                    break;
                case 4:
                    ErrorMsg = WiFiEtherStrings.ConnectedButUnableToGetIpAddressWifiEther;
                    break;
                case 5:
                    ErrorMsg = "Unable to start DHCP server";
                    break;
                case 6:
                    ErrorMsg = WiFiEtherStrings.UnableToConnectMqttWifiEther;
                    break;

                case 7:
                    ErrorMsg = "unable to create TCP secket";
                    break;

                // Codes above 7 leave ErrorMsg empty and are reported as success with Ok, without
                // the dialog that code 0 shows.
                default:
                    break;
            }

            if (!string.IsNullOrEmpty(ErrorMsg))
            {
                IsError = true;
            }

            return new ResponseWithMessageData(IsError ? MessageType.Error : MessageType.Succes,
                IsError ? ErrorMsg : Ok);
        }



    }
}
