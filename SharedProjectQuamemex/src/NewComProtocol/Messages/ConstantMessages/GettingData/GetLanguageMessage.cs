using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.GettingData
{
    /// <summary>
    /// Reads the device language (LanguageOfDeviceHelper.DeviceLanguage value): reply 0xCC 0x47, 1 byte.
    /// </summary>
    public class GetLanguageMessage : ConstantMessageGettingDataBase
    {
        public override byte FirstTypeByte => 0xCC;
        public override byte SecondTypeByte => 0x47;
    }
}
