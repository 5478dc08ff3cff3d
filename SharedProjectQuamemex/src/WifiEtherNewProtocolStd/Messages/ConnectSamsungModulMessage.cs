/*
 * Requests the Samsung module connect step under type pair 0x37/0x21 with a ResponseTimeout of
 * 60000. ShouldExpectResponse starts false, so IsWithoutResponse reports true until a caller sets
 * it.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class ConnectSamsungModulMessage : MessageGettingData, IMessageWithLongResponseTime,IMessageWithoutResponse,ISamsungModuleConfigurationMessage
    {
        public bool ShouldExpectResponse { get; set; } = false;
        public override byte FirstTypeByte => 0x37;
        public override byte SecondTypeByte => 0x21;
        public int ResponseTimeout => 60000;
        public bool IsWithoutResponse => !ShouldExpectResponse;
    }
}
