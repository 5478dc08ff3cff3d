using System.Linq;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces
{
    /// <summary>
    /// One reply frame. The instance made for a received frame keeps that frame's payload.
    /// CorrectResponsePayloadLength 0 means any length.
    /// </summary>
    public abstract class ResponseBase
    {
        public abstract byte FirstTypeByte { get; }

        public abstract byte SecondTypeByte { get; }

        public abstract uint CorrectResponsePayloadLength { get; }

        /// <summary>
        /// Payload of the received frame (null for an instance made only to read its type).
        /// </summary>
        public byte[] Payload { get; set; }

        public virtual int MaxRetryCountBecauseOfWrongData => 2;

        public virtual int MaxRetryCountBecauseOfPayload => 3;

        /// <summary>
        /// Key of the fixed-length table: t1 &lt;&lt; 24 | t2 &lt;&lt; 16 | length, because one type is
        /// registered at several lengths.
        /// </summary>
        public uint GetTypeUint()
        {
            return GetTypeUint(FirstTypeByte, SecondTypeByte, CorrectResponsePayloadLength);
        }

        public static uint GetTypeUint(byte firstTypeByte, byte secondTypeByte, uint payloadLength)
        {
            return (uint)(firstTypeByte << 24 | secondTypeByte << 16) | (payloadLength & 0xFFFF);
        }

        public bool VerifyPayload(byte[] payload)
        {
            return VerifyPayload(payload, CorrectResponsePayloadLength);
        }

        public bool VerifyPayload(byte[] payload, uint length)
        {
            return payload != null && (length == 0 || payload.Length == length);
        }

        /// <summary>
        /// True when this reply answers the message: reply type = (message t1 | 0x80, message t2).
        /// </summary>
        public bool IsAnswerTo(MessageBase message)
        {
            return message != null && FirstTypeByte == (message.FirstTypeByte | 0x80) && SecondTypeByte == message.SecondTypeByte;
        }

        /// <summary>
        /// A write is answered with the read reply echoing the written value; when the echo has
        /// the payload's length but other bytes, the write is sent again.
        /// </summary>
        public virtual bool ShouldTryAgainBecauseOfPayload(MessageBase message)
        {
            if (this is IResponseWithTypeInside || !(message is MessageSendingData) || Payload == null)
            {
                return false;
            }
            byte[] sent = message.GetDataWithoutIdentification().Skip(4).ToArray();
            return sent.Length == Payload.Length && !sent.SequenceEqual(Payload);
        }

        /// <summary>
        /// Checks a whole received frame: it must be this reply type, answer the message and have
        /// a correct payload.
        /// </summary>
        public bool DoesMessageMatch(MessageBase message, byte[] data)
        {
            if (data == null || data.Length < 4 || data[0] != FirstTypeByte || data[1] != SecondTypeByte || !IsAnswerTo(message))
            {
                return false;
            }
            return VerifyPayload(MessagesParser.GetPayloadFromReceivedData(data));
        }
    }
}
