using System;

namespace SharedProjectQuamemex.NewComProtocol
{
    /// <summary>
    /// interface that represents saving data sync
    /// </summary>
    public interface ISavingDataSync
    {
        /// <summary>
        /// holds action that saves data sync
        /// </summary>
        Action<byte[]> SaveAction { get; }
    }
}
