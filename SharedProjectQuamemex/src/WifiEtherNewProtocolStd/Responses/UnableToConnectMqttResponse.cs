/*
 * Declares type bytes 0x38 and 0xAF and carries no data. GetMesssage returns
 * UnableToConnectMqttWifiEther as an Error message, whatever bytes it is passed.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class UnableToConnectMqttResponse : ResponseWithNoData, IResponseShowingMessageBasedOnPayload
    {
        public override byte FirstTypeByte => (byte)0x38;
        public override byte SecondTypeByte => (byte)0xAF;

        public ResponseWithMessageData GetMesssage(byte[] data)
        {
            return new ResponseWithMessageData(MessageType.Error, WiFiEtherStrings.UnableToConnectMqttWifiEther);
        }
    }
}
