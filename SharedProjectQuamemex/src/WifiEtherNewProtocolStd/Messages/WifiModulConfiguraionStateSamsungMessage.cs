using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    /// <summary>
    /// Gets data that checks if pc is connected to the right wifi ether connnection defined in test message
    /// </summary>
    public class WifiModulConfiguraionStateSamsungMessage : MessageGettingData, ISamsungModuleConfigurationMessage
    {
        /// <summary>
        /// This state request uses first type byte 0x35, unlike the 0x37 configuration messages. It
        /// belongs only to the ISamsungModuleConfigurationMessage set.
        /// </summary>
        public override byte FirstTypeByte
        {
            get
            {
                return 0x35;
            }
        }

        public override byte SecondTypeByte
        {
            get
            {
                return 0xEA;
            }
        }
    }
}
