using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages
{
    /// <summary>
    /// Verifies the service password: 0x53 0x56, payload 4 ASCII characters (cut or padded with '0');
    /// answered with OkResponse, or NotOkResponse when the device refuses.
    /// </summary>
    public class SendVerifyPt32ServicePasswordMessage : MessageSendingData
    {
        private readonly string _password;

        public SendVerifyPt32ServicePasswordMessage(string password)
        {
            _password = password;
        }

        public override byte FirstTypeByte => 0x53;
        public override byte SecondTypeByte => 0x56;

        public override byte[] GetPayload()
        {
            return (_password ?? string.Empty).GetSubstringWithLength(4, '0').GetAscciConvertedBytes(4);
        }
    }
}
