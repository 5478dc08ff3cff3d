/*
 * Requests the Ethernet network connection under type pair 0x37/0x17 and marks it as a
 * long-response message with a ResponseTimeout of 45000.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class ConnectToEtherNetworkMessage : MessageGettingData, IMessageWithLongResponseTime, IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte => 0x37;
        public override byte SecondTypeByte => 0x17;
        public int ResponseTimeout => 45000;
    }
}
