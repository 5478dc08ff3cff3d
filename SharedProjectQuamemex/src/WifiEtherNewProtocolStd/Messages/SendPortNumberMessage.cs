/*
 * Sends the selected device's port number as a two-byte payload under type bytes 0x37 0x7F. The
 * port is taken from the running application's selected device, not from WifiEtherConfig.
 */
using SharedHelpers;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    /// <summary>
    /// Send port number to be used
    /// </summary>
    public class SendPortNumberMessage : MessageSendingData, ISamsungModuleConfigurationMessage, IRM04ModuleConfigMessage
    {
        /// <summary>
        /// The cast runs when the message is constructed, so Application.Current must already be an
        /// AppBase at that point, or an InvalidCastException is thrown.
        /// </summary>
        private AppBase currentApp = (AppBase)Application.Current;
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
                return 0x7f;
            }
        }

        public override byte[] GetPayload()
        {
            // BitHelper is asked for two bytes with a false flag. The next three lines then swap
            // them, which reverses whatever order the helper produced.
            var bytes = BitHelper.GetBytesFromUint(currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.PortNumber, 2, false);
            // If the helper gave 0x90, 0x1F for port 8080 (0x1F90), the payload after the swap is
            // 0x1F, 0x90.
            var valueHolder = bytes[0];
            bytes[0] = bytes[1];
            bytes[1] = valueHolder;
            return bytes;
        }
    }
}
