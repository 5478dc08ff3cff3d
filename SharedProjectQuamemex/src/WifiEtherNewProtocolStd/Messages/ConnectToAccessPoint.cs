/*
 * Sends type pair 0x37/0x19 as an RM04 module configuration message carrying a fixed payload.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SharedHelpers.ExtensionMethods;
using Newtonsoft.Json.Bson;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class ConnectToAccessPoint : MessageSendingData, IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte => 0x37;
        public override byte SecondTypeByte => 0x19;

        public override byte[] GetPayload()
        {
            // The payload is always this one constant byte, and nothing from the configuration is
            // read, so every send is identical.
            return new byte[] { 0x04 };
        }
    }
}
