using System;
namespace SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces
{
    /// <summary>
    /// interface that represents message with action when sending
    /// </summary>
    public interface IMessageWithActionWhenSending
    {
        /// <summary>
        /// holds action that can be executed when sending
        /// </summary>
        Action ActionWhenSending { get; }
    }
}
