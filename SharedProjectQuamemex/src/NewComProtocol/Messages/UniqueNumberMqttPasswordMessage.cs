using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages
{
    /// <summary>
    /// Reads the device's unique number and MQTT password (0x80 0x2E, as PT32's own request):
    /// reply 0x80 0x2E, 14 bytes: [0..2] unique number MSB first, [3..10] password ASCII, [11..13]
    /// reserved. A Wi-Fi module being configured answers it too.
    /// </summary>
    public class UniqueNumberMqttPasswordMessage : MessageGettingData, IMessageAbleToBeChained, ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte => 0x80;
        public override byte SecondTypeByte => 0x2E;
        public int ExpectedResponsePayloadLength => 14;
    }
}
