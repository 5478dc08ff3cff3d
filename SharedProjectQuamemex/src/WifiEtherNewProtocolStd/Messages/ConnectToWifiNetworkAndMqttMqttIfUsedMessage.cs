/*
 * Requests the WiFi connection, plus MQTT where used, under type pair 0x37/0x19, with 180000 as
 * the longest ResponseTimeout among these messages.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class ConnectToWifiNetworkAndMqttMqttIfUsedMessage : MessageGettingData,IMessageWithLongResponseTime, IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte => 0x37;
        public override byte SecondTypeByte => 0x19;

        public int ResponseTimeout => 180000;
    }
}
