using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using SharedHelpers;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using static SharedProjectQuamemex.LocalizationManager.SharedStrings;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    /// <summary>
    /// Handles the response identified by the type bytes below, whose payload is ASCII text of
    /// comma-separated network values.
    /// </summary>
    public class GetCurrentDeviceConfigResponse : ResponsesWithDynamicResponseLength, ISavingDataSync
    {
        public override byte FirstTypeByte => 0xB7;
        public override byte SecondTypeByte => 0x16;

        public string Message { get; set; }

        private async Task<string> GetMesssageAsync(byte[] data)
        {
            AppBase app = (AppBase) Application.Current;

            int startIndex = 0;


            // The whole payload from index 0 is decoded as ASCII.
            string ipAddresAndTopic = EncodingHelper.FromBytesToAscii(ArrayHelper.GetSubArrayToEnd(data, startIndex));


            string[] ips = ipAddresAndTopic.Split(',');

            if (ips != null && ips.Length > 2)
            {
                // Only the IP address is saved to the device record. The mask and gateway appear
                // only in the message text.
                app.AppWidthDataBaseNotGeneric.SelectedDevice.IpAddress = ips[0];

                // Each value follows its localized label on its own line.
                string message =
                    $"{IPAddress} {ips[0]}\n{WiFiEtherConfiguration.Data.WiFiEtherStrings.NetworkMask} {ips[1]}\n{LocalizationManager.SharedStrings.DefaultGateway} {ips[2]}";
                Message = message;

                await app.AppSpecificData.UsedDevicesRepositoryBase.SaveItemBasedOnName(
                    app.AppWidthDataBaseNotGeneric.SelectedDevice);

                return message;
            }

            // With fewer than three parts, the device record is untouched and this localized text
            // becomes the message.
            return DeviceNotConnectedWifiEther;
        }

        public string  AlertTitle => LocalizationManager.SharedStrings.Device;
        /// <summary>
        /// The payload bytes passed to SaveAction go straight to LoadMessage.
        /// </summary>
        public Action<byte[]> SaveAction => LoadMessage;

        /// <summary>
        /// Message is set before the device record is saved, so it is current when SaveAction
        /// returns.
        /// </summary>
        private async void LoadMessage(byte[] obj)
        {
            // The message comes from whichever branch GetMesssageAsync takes.
            Message = await GetMesssageAsync(obj);
        }

       
    }
}
