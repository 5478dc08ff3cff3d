using System.Collections.Generic;
using System.Linq;

namespace SharedProjectQuamemex.NewComProtocol.CallbacksServices
{
    /// <summary>
    /// Handed to the callback of a batch of messages; an item without a reply counts as an error.
    /// </summary>
    public class CallbackData
    {
        public CallbackData(List<MessagesResponseDataItem> msgRspDataItems)
        {
            MsgRspDataItems = msgRspDataItems;
        }

        public List<MessagesResponseDataItem> MsgRspDataItems { get; }

        public bool IsError => MsgRspDataItems.Any(x => x.IsError || !x.IsDone);
    }
}
