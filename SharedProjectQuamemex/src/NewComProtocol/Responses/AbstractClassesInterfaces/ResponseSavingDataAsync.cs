/*
 * Base for replies whose payload is handed to an awaited save function.
 */
using System;
using System.Threading.Tasks;

namespace SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces
{
    public abstract class ResponseSavingDataAsync : ResponseBase, ISavingDataAsync
    {
        public abstract Func<byte[], Task> SaveAsyncFunction { get; }
    }
}
