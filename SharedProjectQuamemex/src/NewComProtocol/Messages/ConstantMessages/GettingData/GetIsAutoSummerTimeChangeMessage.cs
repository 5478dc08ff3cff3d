using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.GettingData
{
    /// <summary>
    /// Reads whether summer time is switched automatically (1/0): reply 0xC1 0x53, 1 byte.
    /// </summary>
    public class GetIsAutoSummerTimeChangeMessage : ConstantMessageGettingDataBase
    {
        public override byte FirstTypeByte => 0xC1;
        public override byte SecondTypeByte => 0x53;
    }
}
