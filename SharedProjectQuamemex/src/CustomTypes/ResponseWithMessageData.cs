/*
 * An immutable pair of a MessageType and a message string, both set once in the constructor.
 */
namespace SharedProjectQuamemex.CustomTypes
{
    public class ResponseWithMessageData
    {
        public MessageType MessageTyp { get; }
        public string Message { get; }
        public ResponseWithMessageData(MessageType type, string message)
        {
            Message = message;
            MessageTyp = type;
        }
    }
}
