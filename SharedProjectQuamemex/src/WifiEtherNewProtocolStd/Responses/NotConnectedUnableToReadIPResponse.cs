/*
 * Declares type bytes 0x38 and 0xA7 and carries no data. It maps to a fixed Error message,
 * NotConnectedUnableToReadIpAddressWifiEther, and GetMesssage ignores the bytes it is given.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class NotConnectedUnableToReadIPResponse : ResponseWithNoData, IResponseShowingMessageBasedOnPayload
    {
        public override byte FirstTypeByte => 0x38;
        public override byte SecondTypeByte => 0xA7;

        public ResponseWithMessageData GetMesssage(byte[] data)
        {
            return new ResponseWithMessageData(MessageType.Error, WiFiEtherStrings.NotConnectedUnableToReadIpAddressWifiEther);
        }
    }
}
