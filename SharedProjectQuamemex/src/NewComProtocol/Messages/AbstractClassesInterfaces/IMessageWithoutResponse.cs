namespace SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces
{
    /// <summary>
    /// When true, no response is awaited after sending.
    /// </summary>
    public interface IMessageWithoutResponse
    {
        /// <summary>
        /// returns value if no response exisists
        /// </summary>
        bool IsWithoutResponse { get; }
    }
}
