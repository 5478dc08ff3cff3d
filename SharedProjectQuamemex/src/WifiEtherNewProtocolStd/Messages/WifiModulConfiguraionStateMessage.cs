using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    /// <summary>
    /// Gets data that checks if pc is connected to the right wifi ether connnection defined in test message
    /// </summary>
    public class WifiModulConfiguraionStateMessage : MessageGettingData, IRM04ModuleConfigMessage
    {
        /// <summary>
        /// This state request uses first type byte 0x00, not the 0x37 used by the configuration
        /// messages. It belongs only to the IRM04ModuleConfigMessage set.
        /// </summary>
        public override byte FirstTypeByte
        {
            get
            {
                return 0x00;
            }
        }

        public override byte SecondTypeByte
        {
            get
            {
                return 0x1C;
            }
        }
    }
}
