/*
 * Requests the MQTT disconnect under type pair 0x37/0x1f and marks it as a long-response message
 * with a ResponseTimeout of 10000.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class DisconnectFromMqttMessage : MessageGettingData, IMessageWithLongResponseTime, IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte => 0x37;
        public override byte SecondTypeByte => 0x1f;
        public int ResponseTimeout => 10000;
    }
}
