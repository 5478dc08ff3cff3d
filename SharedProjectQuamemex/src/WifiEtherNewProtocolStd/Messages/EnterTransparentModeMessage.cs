/*
 * A getting-data message under type pair 0x37/0x1a for RM04 configuration only; it declares no
 * long timeout, unlike the connect messages.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class EnterTransparentModeMessage : MessageGettingData, IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte => 0x37;
        public override byte SecondTypeByte => 0x1a;
    }
}
