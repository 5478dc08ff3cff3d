/*
 * Declares type bytes 0x38 and 0xB4 and carries no data. GetMesssage returns
 * UnableToDisconnectMqtt as an Error message, whatever bytes it receives.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class UnableToDisconnectFromMqttResponse : ResponseWithNoData, IResponseShowingMessageBasedOnPayload
    {
        public override byte FirstTypeByte => (byte)0x38;
        public override byte SecondTypeByte => (byte)0xB4;

        public ResponseWithMessageData GetMesssage(byte[] data)
        {
            return new ResponseWithMessageData(MessageType.Error, WiFiEtherStrings.UnableToDisconnectMqtt);
        }
    }
}
