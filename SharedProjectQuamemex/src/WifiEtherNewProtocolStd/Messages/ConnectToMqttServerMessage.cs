/*
 * Requests the MQTT server connection under type pair 0x37/0x1D and marks it as a long-response
 * message with a ResponseTimeout of 120000.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class ConnectToMqttServerMessage : MessageGettingData, IMessageWithLongResponseTime, IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte => 0x37;
        public override byte SecondTypeByte => 0x1D;
        public int ResponseTimeout => 120000;
    }
}
