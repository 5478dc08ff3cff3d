using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages
{
    /// <summary>
    /// Sets the service password: 0x53 0x50, payload 4 ASCII characters (cut or padded with '0');
    /// answered with OkResponse, or NotOkResponse when the device refuses.
    /// </summary>
    public class SendPt32ServicePasswordMessage : MessageSendingData
    {
        private readonly string _password;

        public SendPt32ServicePasswordMessage(string password)
        {
            _password = password;
        }

        public override byte FirstTypeByte => 0x53;
        public override byte SecondTypeByte => 0x50;

        public override byte[] GetPayload()
        {
            return (_password ?? string.Empty).GetSubstringWithLength(4, '0').GetAscciConvertedBytes(4);
        }
    }
}
