/*
 * Response under type pair 0x38/0xad that carries no data. GetMesssage ignores the payload and
 * always yields an error message telling that transparent mode could not be entered.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class UnableToEnterTransparentModeResponse : ResponseWithNoData, IResponseShowingMessageBasedOnPayload
    {
        public override byte FirstTypeByte => 0x38;
        public override byte SecondTypeByte => 0xad;

        public ResponseWithMessageData GetMesssage(byte[] data)
        {
            return new ResponseWithMessageData(MessageType.Error, WiFiEtherStrings.UnableToEnterTransparentModeWifiEther);
        }
    }
}
