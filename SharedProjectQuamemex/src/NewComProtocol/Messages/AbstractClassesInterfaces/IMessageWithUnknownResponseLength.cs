namespace SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces
{
    /// <summary>
    /// The reply is read until the link stays silent, not by the length in its header.
    /// </summary>
    public interface IMessageWithUnknownResponseLength
    {
    }
}
