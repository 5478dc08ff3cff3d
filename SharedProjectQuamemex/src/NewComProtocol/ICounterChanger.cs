namespace SharedProjectQuamemex.NewComProtocol
{
    /// <summary>
    /// ICounterChanger
    /// </summary>
    public interface ICounterChanger
    {
        /// <summary>
        /// gets bool value that represents if should change counter
        /// </summary>
        bool ShouldChangeCounter { get; }
    }
}
