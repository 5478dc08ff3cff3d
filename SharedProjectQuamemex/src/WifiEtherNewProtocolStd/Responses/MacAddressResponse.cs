/*
 * Takes a six-byte reply with type bytes 0xB7 and 0x22 and stores it as a hex string on the app's
 * selected device. The string is built by ArrayHelper.ByteArrayToHexString, with '-' passed as the
 * separator.
 */
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using System;
using SharedHelpers;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class MacAddressResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => 0xB7;
        public override byte SecondTypeByte => 0x22;
        public override uint CorrectResponsePayloadLength => 6;

        public override Action<byte[]> SaveAction => SaveMacAddress;

        void SaveMacAddress(byte[] obj)
        {
            // Returns early on a rejected payload, so the stored MacAddress is kept.
            if (!VerifyPayload(obj))
            {
                return;
            }

            AppBase app = (AppBase) Application.Current;
            app.AppWidthDataBaseNotGeneric.SelectedDevice.MacAddress = ArrayHelper.ByteArrayToHexString(obj, '-');
        }
    }
}
