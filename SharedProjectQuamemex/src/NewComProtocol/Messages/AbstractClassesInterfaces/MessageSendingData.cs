namespace SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces
{
    /// <summary>
    /// Write request: the device stores the payload and answers with its read reply, which echoes
    /// the value. The payload is taken once, when the frame is first built, so a resend carries the
    /// same value even after the echo has been saved.
    /// </summary>
    public abstract class MessageSendingData : MessageBase
    {
        private byte[] _payload;

        public abstract byte[] GetPayload();

        protected override byte[] GetPayloadBytes()
        {
            return _payload ?? (_payload = GetPayload());
        }
    }
}
