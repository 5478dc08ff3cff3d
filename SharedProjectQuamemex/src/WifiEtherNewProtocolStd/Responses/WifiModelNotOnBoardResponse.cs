/*
 * Response under type pair 0x38/0xb3 that carries no data. GetMesssage ignores the payload and
 * always returns an error saying the WiFi module is not on the board.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class WifiModelNotOnBoardResponse : ResponseWithNoData, IResponseShowingMessageBasedOnPayload
    {
        public override byte FirstTypeByte => 0x38;
        public override byte SecondTypeByte => 0xb3;

        public ResponseWithMessageData GetMesssage(byte[] data)
        {
            return new ResponseWithMessageData(MessageType.Error,WiFiEtherStrings.WifiModuleIsNotOnTheBoard);
        }
    }
}
