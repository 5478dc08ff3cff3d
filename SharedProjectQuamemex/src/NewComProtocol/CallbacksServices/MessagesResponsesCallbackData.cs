using System;
using System.Collections.Generic;
using System.Linq;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.CallbacksServices
{
    /// <summary>
    /// One batch of sent messages with the callback that runs once every item is done.
    /// </summary>
    public class MessagesResponsesCallbackData
    {
        private readonly List<MessagesResponseDataItem> _items;
        private readonly Action<CallbackData> _callback;

        public MessagesResponsesCallbackData(List<MessagesResponseDataItem> items, Action<CallbackData> callback)
        {
            _items = items;
            _callback = callback;
        }

        public List<MessagesResponseDataItem> GetMessagesWithoutResponse()
        {
            return _items.Where(x => !x.IsDone).ToList();
        }

        public bool TryGetMessageResponseItem(MessageBase message, out MessagesResponseDataItem item)
        {
            item = _items.FirstOrDefault(x => !x.IsDone && ReferenceEquals(x.Message, message))
                   ?? _items.FirstOrDefault(x => !x.IsDone && Equals(x.Message, message));
            return item != null;
        }

        /// <summary>
        /// A typed reply (wasFromInnerMessage) names the request in its payload [t1, t2]; any other
        /// reply answers the open message with t1 | 0x80 and t2, preferring one that expects this
        /// payload length.
        /// </summary>
        public MessagesResponseDataItem GetMessageResponseItem(ResponseBase response, bool shouldCheckPayload, bool wasFromInnerMessage)
        {
            if (response == null)
            {
                return null;
            }
            List<MessagesResponseDataItem> open = GetMessagesWithoutResponse();
            if (wasFromInnerMessage)
            {
                byte[] type = response.Payload;
                if (type == null || type.Length < 2)
                {
                    return null;
                }
                return open.FirstOrDefault(x => x.Message.FirstTypeByte == type[0] && x.Message.SecondTypeByte == type[1]);
            }
            if (shouldCheckPayload && !response.VerifyPayload(response.Payload))
            {
                return null;
            }
            List<MessagesResponseDataItem> answered = open.Where(x => response.IsAnswerTo(x.Message)).ToList();
            return answered.FirstOrDefault(x => x.Message is IMessageAbleToBeChained chained && response.Payload != null && chained.ExpectedResponsePayloadLength == response.Payload.Length)
                   ?? answered.FirstOrDefault();
        }

        public void ProcessResponse(MessagesResponseDataItem item, ResponseBase response, bool isError)
        {
            item.Response = response;
            item.IsError = isError;
            item.IsResponseProcessed = true;
        }

        public bool GetIsDoneCorrectly()
        {
            return _items.All(x => x.IsDone);
        }

        public void RaiseCallback()
        {
            _callback?.Invoke(new CallbackData(_items));
        }

        /// <summary>
        /// Runs the callback whether or not the items are done (open ones count as errors).
        /// </summary>
        public void FireCallback()
        {
            RaiseCallback();
        }
    }
}
