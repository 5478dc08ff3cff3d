using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.GettingData
{
    /// <summary>
    /// Reads whether even/odd week programs are used (1/0): reply 0xC5 0x4F, 1 byte.
    /// </summary>
    public class GetIsEvenOddModeSelectedMessage : ConstantMessageGettingDataBase
    {
        public override byte FirstTypeByte => 0xC5;
        public override byte SecondTypeByte => 0x4F;
    }
}
