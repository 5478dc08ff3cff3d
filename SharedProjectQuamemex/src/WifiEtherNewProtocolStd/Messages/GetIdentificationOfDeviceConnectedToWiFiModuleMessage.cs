/*
 * Requests identification of the device attached to the WiFi module under type pair 0xB5/0xef, for
 * Samsung configuration only.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class GetIdentificationOfDeviceConnectedToWiFiModuleMessage : MessageGettingData, ISamsungModuleConfigurationMessage
    {
        public override byte FirstTypeByte => 0xB5;
        public override byte SecondTypeByte => 0xef;
    }
}
