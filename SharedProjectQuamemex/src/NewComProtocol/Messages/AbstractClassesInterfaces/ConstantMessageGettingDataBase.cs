namespace SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces
{
    /// <summary>
    /// Reads one device constant; the reply carries one byte unless a subclass says otherwise.
    /// </summary>
    public abstract class ConstantMessageGettingDataBase : MessageGettingData, IMessageAbleToBeChained
    {
        public virtual int ExpectedResponsePayloadLength => 1;
    }
}
