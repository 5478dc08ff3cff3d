namespace SharedProjectQuamemex.NewComProtocol
{
    /// <summary>
    /// IConstantsCounterChanger
    /// </summary>
    public interface IConstantsCounterChanger
    {
        /// <summary>
        /// gets bool value that represents if should change constants counter
        /// </summary>
        bool ShouldChangeConstantsCounter { get; }
    }
}
