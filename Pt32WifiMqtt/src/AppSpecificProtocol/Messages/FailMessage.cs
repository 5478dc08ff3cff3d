/*
 * Declares a data-getting message with type bytes 0x64 and 0x22 and no further behaviour.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages
{
    public class FailMessage : MessageGettingData
    {
        public override byte FirstTypeByte => 0x64;
        public override byte SecondTypeByte => 0x22;
    }
}
