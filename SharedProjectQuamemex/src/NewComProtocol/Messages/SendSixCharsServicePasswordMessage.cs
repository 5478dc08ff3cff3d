using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages
{
    /// <summary>
    /// Sets the service password: 0x53 0x50, payload 6 ASCII characters (cut or padded with ' ');
    /// answered with OkResponse, or NotOkResponse when the device refuses.
    /// </summary>
    public class SendSixCharsServicePasswordMessage : MessageSendingData
    {
        private readonly string _password;

        public SendSixCharsServicePasswordMessage(string password)
        {
            _password = password;
        }

        public override byte FirstTypeByte => 0x53;
        public override byte SecondTypeByte => 0x50;

        public override byte[] GetPayload()
        {
            return (_password ?? string.Empty).GetSubstringWithLength(6, ' ').GetAscciConvertedBytes(6);
        }
    }
}
