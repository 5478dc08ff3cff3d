namespace SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces
{
    /// <summary>
    /// Reply carrying one device constant in one byte.
    /// </summary>
    public abstract class ConstantResponseBase : ResponseSavingDataSync
    {
        public override uint CorrectResponsePayloadLength => 1;
    }
}
