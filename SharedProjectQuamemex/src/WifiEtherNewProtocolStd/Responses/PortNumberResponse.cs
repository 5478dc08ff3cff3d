/*
 * Reads a two-byte reply with type bytes 0xB7 and 0x7F and stores it as PortNumber on the app's
 * selected device.
 */
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System;
using SharedHelpers;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class PortNumberResponse : ResponseSavingDataSync
    {
        /// <summary>
        /// Captured when the response object is constructed, not when SavePort runs.
        /// </summary>
        AppBase currentApp = (AppBase)Application.Current;


        public override byte FirstTypeByte => (byte)0xB7;
        public override byte SecondTypeByte => 0x7F;
        public override uint CorrectResponsePayloadLength => 2;

        public override Action<byte[]> SaveAction => SavePort;

        void SavePort(byte[] obj)
        {
            if (VerifyPayload(obj))
            {
                // The two bytes are swapped before BitConverter, so on a little-endian host the
                // payload reads as big-endian: {0x1F, 0x90} becomes 0x1F90, which is 8080.
                currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.PortNumber =  BitConverter.ToUInt16(new byte[]{obj[1], obj[0]}, 0 );
            }
        }
    }
}
