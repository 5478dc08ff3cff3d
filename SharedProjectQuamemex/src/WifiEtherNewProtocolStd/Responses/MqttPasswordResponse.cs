/*
 * Decodes an eight-byte reply with type bytes 0xB7 and 0x89 as ASCII and stores the text as
 * MqttPass on the app's selected device.
 */
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System;
using SharedHelpers;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class MqttPasswordResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => 0xB7;
        public override byte SecondTypeByte => 0x89;
        public override uint CorrectResponsePayloadLength => 8;

        public override Action<byte[]> SaveAction => SaveMqttPsswd;

        void SaveMqttPsswd(byte[] payload)
        {
            // The AppBase cast runs before verification, so it is attempted even for a payload
            // that is then rejected.
            AppBase app = (AppBase) Application.Current;
            if (VerifyPayload(payload))
            {
                app.AppWidthDataBaseNotGeneric.SelectedDevice.MqttPass = EncodingHelper.FromBytesToAscii(payload);
            }
        }
    }



}
