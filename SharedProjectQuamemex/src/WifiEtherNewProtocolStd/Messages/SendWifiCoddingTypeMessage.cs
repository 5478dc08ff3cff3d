/*
 * Sends one byte that selects the text coding the module should use, under type bytes 0x37 0x80.
 */
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    /// <summary>
    /// Setting coding type for wifi ether 1 for ascci 2 for UTF8 
    /// </summary>
    public class SendWifiCoddingTypeMessage : MessageSendingData, ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
    {
        /// <summary>
        /// Holds the byte that GetPayload returns unchanged on every call.
        /// </summary>
        private byte data;
        public SendWifiCoddingTypeMessage()
        {
            // The coding byte is fixed when the instance is constructed. If
            // CodingHelper.GetCodingByte would return something different later, this object does
            // not see it, and a new instance is needed.
            data = CodingHelper.GetCodingByte();
        }

        public override byte FirstTypeByte
        {
            get
            {
                return 0x37;
            }
        }

        public override byte SecondTypeByte
        {
            get
            {
                return 0x80;
            }
        }

        public override byte[] GetPayload()
        {
            return new byte[] { data };
        }
    }
}
