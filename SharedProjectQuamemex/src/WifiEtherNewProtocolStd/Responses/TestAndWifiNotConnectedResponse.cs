/*
 * Declares type bytes 0x38 and 0xAA and carries no data. It yields the
 * TestNotDoneWifiNotConnectedWifiEther text as an Info message rather than an Error, and the input
 * bytes are ignored.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using static SharedProjectQuamemex.LocalizationManager.SharedStrings;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class TestAndWifiNotConnectedResponse : ResponseWithNoData, IResponseShowingMessageBasedOnPayload
    {
        public override byte FirstTypeByte => 0x38;
        public override byte SecondTypeByte => 0xAA;

        public ResponseWithMessageData GetMesssage(byte[] data)
        {
            return new ResponseWithMessageData(MessageType.Info, TestNotDoneWifiNotConnectedWifiEther);
        }
    }
}
