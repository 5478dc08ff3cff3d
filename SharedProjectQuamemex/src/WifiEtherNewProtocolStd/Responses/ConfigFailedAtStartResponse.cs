/*
 * Represents the device's 38 B0 response, which carries no data. GetMesssage ignores its argument
 * and returns an error-type message with the localized text for a configuration that failed at
 * startup.
 */
using SharedProjectQuamemex.CustomTypes;
using Xamarin.Forms;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.LocalizationManager;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class ConfigFailedAtStartResponse : ResponseWithNoData, IResponseShowingMessageBasedOnPayload
    {
        #region implemented abstract members of ResponseBase

        /// <summary>
        /// Both this response and ConfigNotYetDoneResponse use first byte 0x38, so only the second
        /// byte tells them apart.
        /// </summary>
        public override byte FirstTypeByte => 0x38;

        public override byte SecondTypeByte => 0xB0;

        #endregion

        #region IResponseShowingMessageBasedOnPayload

        /// <summary>
        /// The data argument is not read, so the same message comes back for any payload, including
        /// null.
        /// </summary>
        public ResponseWithMessageData GetMesssage(byte[] data)
        {
            var result = new ResponseWithMessageData(
                MessageType.Error,
                SharedStrings.ConfigurationFailedAtStartupWifiEther
            );
            return result;
        }

        #endregion

    }
}
