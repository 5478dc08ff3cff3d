/*
 * Defines only the type bytes 0x37 0x1B for a data-getting message; all other behaviour comes from
 * MessageGettingData. It is marked only as an RM04 configuration message.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    /// <summary>
    /// Send go to bootloader to open webserver
    /// </summary>
    public class SetupWebServerMessage : MessageGettingData, IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte
        {
            get
            {
                return 0x37;
            }
        }

        public override byte SecondTypeByte
        {
            get
            {
                return 0x1B;
            }
        }
    }
}
