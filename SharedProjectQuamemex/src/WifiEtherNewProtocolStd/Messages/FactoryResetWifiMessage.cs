/*
 * A getting-data message under type pair 0x37/0x15 with no payload of its own, tagged for both the
 * Samsung and the RM04 module configuration.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class FactoryResetWifiMessage : MessageGettingData, ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte => 0x37;
        public override byte SecondTypeByte => 0x15;
    }
}
