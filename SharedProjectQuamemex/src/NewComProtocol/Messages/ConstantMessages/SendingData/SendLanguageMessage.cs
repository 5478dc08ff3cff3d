using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData
{
    /// <summary>
    /// Writes the device language (LanguageOfDeviceHelper.DeviceLanguage value): 0x4C 0x47, 1 byte; echoed with reply 0xCC 0x47.
    /// </summary>
    public class SendLanguageMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte => 0x4C;
        public override byte SecondTypeByte => 0x47;

        public override byte[] GetPayload()
        {
            return new byte[] { (byte)ComProtocolConfig.Instance.SelectedDeviceLanguage };
        }
    }
}
