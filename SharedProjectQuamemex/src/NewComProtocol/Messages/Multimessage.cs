using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using SharedHelpers;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages
{
    /// <summary>
    /// Several chainable requests in one frame: type 0xCD 0x4D, payload = the inner request frames
    /// one after another, each with its own 4-byte header. The reply (MultiResponse, 0xCD 0x4D)
    /// holds the inner reply frames the same way, each inner length in its byte 3 only (max 255).
    /// Every multimessage is a distinct message.
    /// </summary>
    public class Multimessage : MessageBase, ICounterChangesInside
    {
        public Multimessage(List<IMessageAbleToBeChained> innerMessages)
        {
            InnerMessages = innerMessages;
        }

        public List<IMessageAbleToBeChained> InnerMessages { get; }

        public override byte FirstTypeByte => 0xCD;

        public override byte SecondTypeByte => 0x4D;

        public override bool CanBeChained => false;

        protected override byte[] GetPayloadBytes()
        {
            return ArrayHelper.Concat(InnerMessages.Select(x => x.GetDataWithoutIdentification()).ToArray());
        }

        /// <summary>
        /// The request may grow to MaxMultimessageMessagePayloadLength bytes and the awaited reply
        /// (4 header bytes + expected payload per message) to MaxMultimessageResponsePayloadLength.
        /// </summary>
        public bool CanAddMessage(IMessageAbleToBeChained message, AppSpecificDataBase appSpecificData)
        {
            if (message == null || message.ExpectedResponsePayloadLength > 255)
            {
                return false;
            }
            int requestLength = InnerMessages.Sum(x => x.GetDataWithoutIdentification().Length) + message.GetDataWithoutIdentification().Length;
            int responseLength = InnerMessages.Sum(x => 4 + x.ExpectedResponsePayloadLength) + 4 + message.ExpectedResponsePayloadLength;
            return requestLength <= appSpecificData.MaxMultimessageMessagePayloadLength && responseLength <= appSpecificData.MaxMultimessageResponsePayloadLength;
        }

        public List<MessageBase> GetAllMessages()
        {
            return InnerMessages.Cast<MessageBase>().ToList();
        }

        public override bool Equals(MessageBase other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }
    }
}
