using System;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.CallbacksServices
{
    /// <summary>
    /// One sent message and what became of it. After 2 resends without a reply the item is done
    /// with an error.
    /// </summary>
    public class MessagesResponseDataItem
    {
        private const int MaxRetriesBecauseOfNoResponse = 2;
        private bool _isError;

        public MessageBase Message { get; set; }

        public DateTime MessageSendAt { get; set; } = DateTime.Now;

        /// <summary>True once the message went out; until then it waits in its batch.</summary>
        public bool WasSent { get; set; }

        public int RetriesCountBecauseOfNoResponse { get; set; }

        public int RetriesCountBecauseOfWrongData { get; set; }

        public int RetriesCountBecauseOfBadPayload { get; set; }

        public ResponseBase Response { get; set; }

        public bool IsResponseProcessed { get; set; }

        public bool IsDone => IsResponseProcessed || RetriesCountBecauseOfNoResponse >= MaxRetriesBecauseOfNoResponse;

        public bool IsError
        {
            get => _isError || (!IsResponseProcessed && RetriesCountBecauseOfNoResponse >= MaxRetriesBecauseOfNoResponse);
            set => _isError = value;
        }
    }
}
