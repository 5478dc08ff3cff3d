/*
 * Decodes the 14-byte 128/46 response that identifies the selected device. It stores a numeric
 * identifier and an MQTT password on the device and then saves the device to the repository.
 */
using System;
using System.Text;
using SharedHelpers;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Responses
{
    public class UniqueNumberResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => 128;

        public override byte SecondTypeByte => 46;

        public override uint CorrectResponsePayloadLength => 14;

        public override Action<byte[]> SaveAction => async (obj) =>
        {
            if (VerifyPayload(obj))
            {
                var app = (AppBase)App.Current;
                // The first three payload bytes are passed to GetUintFromBytes in reverse order
                // (obj[2], obj[1], obj[0]), and the result is cast to int.
                app.AppWidthDataBaseNotGeneric.SelectedDevice.UniqueIdentifier = (int)BitHelper.GetUintFromBytes(new byte[] { obj[2], obj[1], obj[0] });
                // The password is the ASCII text of the bytes returned by GetSubArray(obj, 3, 8).
                app.AppWidthDataBaseNotGeneric.SelectedDevice.MqttPass =
                    System.Text.Encoding.ASCII.GetString(ArrayHelper.GetSubArray(obj, 3, 8));
                // The save runs only after both fields are set, so the stored record holds both
                // values.
                await app.AppSpecificData.UsedDevicesRepositoryBase.SaveItemBasedOnName(app.AppWidthDataBaseNotGeneric
                    .SelectedDevice);
            }
        };
    }
}
