namespace SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces
{
    /// <summary>
    /// Read request: the header only, no payload.
    /// </summary>
    public abstract class MessageGettingData : MessageBase
    {
    }
}
