/*
 * Base for replies passing their payload to a synchronous save action.
 */
using System;

namespace SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces
{
    public abstract class ResponseSavingDataSync : ResponseBase, ISavingDataSync
    {
        public abstract Action<byte[]> SaveAction { get; }
    }
}
