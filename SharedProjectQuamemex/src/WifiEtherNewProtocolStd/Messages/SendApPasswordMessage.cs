/*
 * Writes the access-point password to the module under type pair 0x37/0x8d, the same pair
 * GetApPasswordMessage reads with. The payload is built from the shared configuration each time it
 * is requested.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SharedHelpers.ExtensionMethods;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public class SendApPasswordMessage : MessageSendingData,ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
    {
        public override byte FirstTypeByte => 0x37;
        public override byte SecondTypeByte => 0x8d;

        public override byte[] GetPayload()
        {
            // Reads ApModePassword from the WifiEtherConfig singleton at send time and converts it
            // with SharedDataConstants.MaxSSIDLength as the length argument, so later config
            // changes are picked up.
            return WifiEtherConfig.Instance.ApModePassword.GetAscciConvertedBytes(SharedDataConstants.MaxSSIDLength);
        }
    }
}
