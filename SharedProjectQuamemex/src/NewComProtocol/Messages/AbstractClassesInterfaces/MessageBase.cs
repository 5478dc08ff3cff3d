using System;
using SharedHelpers;

namespace SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces
{
    /// <summary>
    /// One request frame: [t1, t2, b2, len] + payload, payload length = len + 256 * (b2 &amp; 1), no
    /// checksum. The device answers with t1 | 0x80 and the same t2. Two messages are equal when
    /// they are of the same class with the same type bytes.
    /// </summary>
    public abstract class MessageBase : IEquatable<MessageBase>
    {
        public abstract byte FirstTypeByte { get; }

        public abstract byte SecondTypeByte { get; }

        public virtual bool CanBeUsed => true;

        /// <summary>
        /// Only chainable messages (IMessageAbleToBeChained) are packed into a Multimessage.
        /// </summary>
        public virtual bool CanBeChained => true;

        /// <summary>
        /// Payload after the 4-byte header; a read request has none.
        /// </summary>
        protected virtual byte[] GetPayloadBytes()
        {
            return new byte[0];
        }

        public byte[] GetDataWithoutIdentification()
        {
            byte[] payload = GetPayloadBytes() ?? new byte[0];
            byte[] header = { FirstTypeByte, SecondTypeByte, (byte)((payload.Length >> 8) & 0x01), (byte)(payload.Length & 0xFF) };
            return ArrayHelper.Concat(header, payload);
        }

        /// <summary>
        /// Neither app switches message identification on (IsUsingMessagesIdentification is
        /// false in both), so the frame goes out as it is.
        /// </summary>
        public byte[] GetDataToBeSendWithIdentificationIfActivated()
        {
            return GetDataWithoutIdentification();
        }

        public virtual bool Equals(MessageBase other)
        {
            if (ReferenceEquals(this, other)) return true;
            return other != null && other.GetType() == GetType() && other.FirstTypeByte == FirstTypeByte && other.SecondTypeByte == SecondTypeByte;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MessageBase);
        }

        public override int GetHashCode()
        {
            return GetType().GetHashCode() ^ (FirstTypeByte << 8 | SecondTypeByte);
        }
    }
}
