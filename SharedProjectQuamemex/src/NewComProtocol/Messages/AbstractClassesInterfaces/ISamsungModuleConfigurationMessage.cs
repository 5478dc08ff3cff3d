namespace SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces
{
    /// <summary>
    /// Marks messages that may be sent to a Samsung Wi-Fi module while it is being configured.
    /// </summary>
    public interface ISamsungModuleConfigurationMessage
    {
    }
}
