using System;
using System.Threading.Tasks;

namespace SharedProjectQuamemex.NewComProtocol
{
    /// <summary>
    /// interface that represents saving data async
    /// </summary>
    public interface ISavingDataAsync
    {
        /// <summary>
        /// holds function that saves data async
        /// </summary>
        Func<byte[], Task> SaveAsyncFunction { get; }
    }
}
