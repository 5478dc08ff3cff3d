/*
 * Response under type pair 0x38/0xc2 that carries no data. GetMesssage ignores the payload and
 * always returns the shared error text telling that the Samsung module did not respond.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class WifiModulDidNotAnswerResponse : ResponseWithNoData, IResponseShowingMessageBasedOnPayload
    {
        public override byte FirstTypeByte => 0x38;
        public override byte SecondTypeByte => 0xc2;

        public ResponseWithMessageData GetMesssage(byte[] data)
        {
            return new ResponseWithMessageData(MessageType.Error,SharedStrings.SamsungModulDidNotResponse);
        }
    }
}
