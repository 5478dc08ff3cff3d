using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages
{
    /// <summary>
    /// Verifies the service password: 0x53 0x56, payload 6 ASCII characters (cut or padded with ' ');
    /// answered with OkResponse, or NotOkResponse when the device refuses.
    /// </summary>
    public class SendVerifySixCharsServicePasswordMessage : MessageSendingData
    {
        private readonly string _password;

        public SendVerifySixCharsServicePasswordMessage(string password)
        {
            _password = password;
        }

        public override byte FirstTypeByte => 0x53;
        public override byte SecondTypeByte => 0x56;

        public override byte[] GetPayload()
        {
            return (_password ?? string.Empty).GetSubstringWithLength(6, ' ').GetAscciConvertedBytes(6);
        }
    }
}
