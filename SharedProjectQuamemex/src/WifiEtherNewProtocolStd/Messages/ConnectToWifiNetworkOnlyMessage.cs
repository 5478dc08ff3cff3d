/*
 * Requests a WiFi-only connection under type pair 0x37/0x1e and marks it as a long-response
 * message with a ResponseTimeout of 60000.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class ConnectToWifiNetworkOnlyMessage : MessageGettingData, IMessageWithLongResponseTime, IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte => 0x37;
        public override byte SecondTypeByte => 0x1e;
        public int ResponseTimeout => 60000;
    }
}
