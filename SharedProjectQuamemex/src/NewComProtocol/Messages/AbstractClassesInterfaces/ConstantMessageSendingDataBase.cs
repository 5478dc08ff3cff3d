namespace SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces
{
    /// <summary>
    /// Writes one device constant; the echoed reply has the read length (one byte unless a
    /// subclass says otherwise). Changing a constant changes the base and constants counters.
    /// </summary>
    public abstract class ConstantMessageSendingDataBase : MessageSendingData, IMessageAbleToBeChained, ICounterChanger, IConstantsCounterChanger
    {
        public virtual int ExpectedResponsePayloadLength => 1;

        public bool ShouldChangeCounter => true;

        public bool ShouldChangeConstantsCounter => true;
    }
}
