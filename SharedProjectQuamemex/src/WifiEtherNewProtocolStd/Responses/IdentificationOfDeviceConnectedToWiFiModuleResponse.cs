/*
 * Reads a six-byte identification reply with type bytes 0xB5 and 0xEF. It writes the firmware
 * version and the device type onto the app's selected device, which it reaches by casting
 * Application.Current to AppBase.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System;
using Xamarin.Forms;
using PreDeviceType = SharedProjectQuamemex.WiFiEtherConfiguration.Data.WifiEtherConfig.PreDeviceType;
using SharedHelpers;
using WebModels.Enums;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class IdentificationOfDeviceConnectedToWiFiModuleResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => 0xB5;
        public override byte SecondTypeByte => 0xEF;

        public override uint CorrectResponsePayloadLength => 6;

        public override Action<byte[]> SaveAction => SaveIdentification;

        void SaveIdentification(byte[] obj)
        {
            if (VerifyPayload(obj))
            {
               // The cast throws InvalidCastException if the current application is not an
               // AppBase.
               AppBase app = (AppBase)Application.Current;
               // Bytes 0 and 1 form the firmware version via BitHelper.GetUintFromBytes, and byte
               // 2 is cast to DeviceType; bytes 3 to 5 are not read here.
               uint version = BitHelper.GetUintFromBytes(ArrayHelper.GetSubArray(obj, 0, 2));
               app.AppWidthDataBaseNotGeneric.SelectedDevice.FirmwareVersion = version;
               app.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceType = (DeviceType)obj[2];
            }
        }
    }
}
