namespace SharedProjectQuamemex.NewComProtocol
{
    /// <summary>
    /// IMessageAbleToHaveIdentification
    /// </summary>
    public interface IMessageAbleToHaveIdentification
    {
        /// <summary>
        /// gets value if this message could have identification
        /// </summary>
        bool CouldHaveIdentification { get; }
    }
}
