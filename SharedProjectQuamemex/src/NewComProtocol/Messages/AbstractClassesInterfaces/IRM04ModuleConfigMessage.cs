namespace SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces
{
    /// <summary>
    /// Marks messages that may be sent to an RM04 Wi-Fi module while it is being configured.
    /// </summary>
    public interface IRM04ModuleConfigMessage
    {
    }
}
