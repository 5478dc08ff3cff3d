namespace SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces
{
    /// <summary>
    /// Write request: the device stores the payload and answers with its read reply, which echoes
    /// the value.
    /// </summary>
    public abstract class MessageSendingData : MessageBase
    {
        public abstract byte[] GetPayload();

        protected override byte[] GetPayloadBytes()
        {
            return GetPayload();
        }
    }
}
