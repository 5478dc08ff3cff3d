/*
 * Extends the connect reply to four bytes while keeping type bytes 0xB7 and 0x21. Saving first
 * runs the base saver on bytes 0 to 2, which resets IsError and forwards those three bytes to a
 * configuration-state response. It then forwards the full four bytes to a second, new state
 * response. The status mapping in GetMesssage matches the base one.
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
    public class SamsungConnectTopicVariableResponse : SamsungConnectResponse
    {
        public override byte FirstTypeByte => (byte)0xB7;
        public override byte SecondTypeByte => 0x21;

        public override uint CorrectResponsePayloadLength => 4;

        public override Action<byte[]> SaveAction => SaveSamsungConnectTopicVariableResponse;



        void SaveSamsungConnectTopicVariableResponse(byte[] payload)
        {
            // The four-byte check comes before slicing, so the three-byte sub-array is taken from
            // a payload long enough to hold it.
            if (!VerifyPayload(payload))
            {
                return;
            }

            SaveSamsungConnectResponse(ArrayHelper.GetSubArray(payload, 0, 3));
            new WifiModulConfiguraionStateSamsungResponse().SaveAction.Invoke(payload);
        }



        /// <summary>
        /// Hides the base method rather than overriding it. Calls through
        /// IResponseShowingMessageBasedOnPayload or through a SamsungConnectResponse reference
        /// still reach the base version, because this class does not re-list the interface.
        /// </summary>
        public new  ResponseWithMessageData GetMesssage(byte[] data)
        {
            ErrorMsg = string.Empty;

            // Reads byte 2 as the status code, so the fourth byte does not affect the message;
            // fewer than three bytes throws.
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
