/*
 * Represents the device's 38 AC response, which carries no data. GetMesssage ignores its argument
 * and returns an error-type message saying the device is not configured yet.
 */
using SharedProjectQuamemex.CustomTypes;
using Xamarin.Forms;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class ConfigNotYetDoneResponse : ResponseWithNoData, IResponseShowingMessageBasedOnPayload
    {
        #region implemented abstract members of ResponseBase

        public override byte FirstTypeByte => 0x38;

        /// <summary>
        /// This second byte, 0xAC, separates the response from ConfigFailedAtStartResponse, which
        /// uses 0xB0 under the same 0x38.
        /// </summary>
        public override byte SecondTypeByte => 0xAC;

        #endregion

        #region IResponseShowingMessageBasedOnPayload

        /// <summary>
        /// The data argument is unused, and a new message object is built on each call.
        /// </summary>
        public ResponseWithMessageData GetMesssage(byte[] data)
        {
            var result = new ResponseWithMessageData(
                MessageType.Error,
                WiFiEtherStrings.DeviceNotConfiguredYetWifiEther
            );

            return result;
        }
        #endregion

    }
}
