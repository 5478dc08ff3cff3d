/*
 * Declares the type bytes 0x38 and 0xB1 and, as a ResponseWithNoData, produces only a fixed error
 * message. GetMesssage ignores its argument, so every call returns the same Error-typed text about
 * being connected without getting an IP address.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class ConnectedButUnableToGetIpAddressResponse : ResponseWithNoData, IResponseShowingMessageBasedOnPayload
    {
        public override byte FirstTypeByte => 0x38;
        public override byte SecondTypeByte => 0xB1;

        public ResponseWithMessageData GetMesssage(byte[] data)
        {
            return new ResponseWithMessageData(MessageType.Error, WiFiEtherStrings.ConnectedButUnableToGetIpAddressWifiEther);
        }
    }
}
