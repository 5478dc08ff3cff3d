namespace SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces
{
    /// <summary>
    /// Reply of any payload length, looked up by its type bytes only.
    /// </summary>
    public abstract class ResponsesWithDynamicResponseLength : ResponseBase
    {
        public override uint CorrectResponsePayloadLength => 0;

        public ushort GetTypeShort()
        {
            return (ushort)(FirstTypeByte << 8 | SecondTypeByte);
        }
    }
}
