/*
 * Declares type bytes 0x38 and 0xAE and carries no data. GetMesssage returns the factory-reset
 * error text from SharedStrings as an Error message, whatever bytes it receives.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class FactoryResetErrorResponse : ResponseWithNoData, IResponseShowingMessageBasedOnPayload
    {
        public override byte FirstTypeByte => 0x38;
        public override byte SecondTypeByte => 0xAE;

        public ResponseWithMessageData GetMesssage(byte[] data)
        {
            return new ResponseWithMessageData(MessageType.Error, SharedStrings.FactoryResetErrorWifiEther);
        }
    }
}
