/*
 * Reads a 14-byte reply into the device the running app has selected, setting its unique number
 * and MQTT password. It then saves that device through the app's used-devices repository; a
 * payload of the wrong length changes nothing.
 */
using System;
using System.Text;
using SharedHelpers;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;

namespace SharedProjectQuamemex.NewComProtocol.Responses
{
    /// <summary>
    /// Reply to UniqueNumberMqttPasswordMessage: 0x80 0x2E, 14 bytes: [0..2] unique number MSB
    /// first, [3..10] MQTT password ASCII. Both go to the selected device, which is saved.
    /// </summary>
    public class UniqueNumberMqttPasswordResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => 0x80;
        public override byte SecondTypeByte => 0x2E;
        public override uint CorrectResponsePayloadLength => 14;

        public override Action<byte[]> SaveAction => async payload =>
        {
            if (VerifyPayload(payload))
            {
                var app = (AppBase)Application.Current;
                // Three bytes, most significant first: 01 02 03 gives 0x010203 = 66051.
                app.AppWidthDataBaseNotGeneric.SelectedDevice.UniqueIdentifier = payload[0] << 16 | payload[1] << 8 | payload[2];
                // Only bytes 3 to 10 are decoded as ASCII; bytes 11 to 13 are not read here.
                app.AppWidthDataBaseNotGeneric.SelectedDevice.MqttPass = Encoding.ASCII.GetString(ArrayHelper.GetSubArray(payload, 3, 8));
                await app.AppSpecificData.UsedDevicesRepositoryBase.SaveItemBasedOnName(app.AppWidthDataBaseNotGeneric.SelectedDevice);
            }
        };
    }
}
