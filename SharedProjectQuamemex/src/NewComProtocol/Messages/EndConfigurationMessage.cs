using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages
{
    /// <summary>
    /// Ends the configuration session (0x45 0x43, no payload); answered with OkResponse.
    /// </summary>
    public class EndConfigurationMessage : MessageSendingData
    {
        public override byte FirstTypeByte => 0x45;
        public override byte SecondTypeByte => 0x43;

        public override byte[] GetPayload()
        {
            return new byte[0];
        }
    }
}
