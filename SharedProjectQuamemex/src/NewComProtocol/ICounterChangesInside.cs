using System.Collections.Generic;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol
{
    /// <summary>
    /// interface that represents other requests that change program counters
    /// </summary>
    public interface ICounterChangesInside
    {
        /// <summary>
        /// gets All messages
        /// </summary>
        /// <returns>List<MessageBase></returns>
        List<MessageBase> GetAllMessages();
    }
}
