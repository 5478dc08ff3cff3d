/*
 * Requests a geofence-related constant from the device, using the type bytes 0xd5 0x54. The
 * message is offered only when the selected device's type and firmware support it.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages.ConstantMessages.GettingData
{
    public class GetGeofenceTempMessage : ConstantMessageGettingDataBase
    {

        public override bool CanBeUsed
        {
            get
            {
                // For a Pt32Wifi device, the firmware must be at least 19, 6.
                if (Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.DeviceType == WebModels.Enums.DeviceType.Pt32Wifi)
                {
                    return FirmwareVersionHelper.GetIsFirmwareHigherOrEqual(Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.FirmwareVersion, 19, 6);
                }
                // For a Pt14Wifi device, the firmware must be at least 17, 10. Any other device
                // type gets false.
                return Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.DeviceType == WebModels.Enums.DeviceType.Pt14Wifi
                    && FirmwareVersionHelper.GetIsFirmwareHigherOrEqual(Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.FirmwareVersion, 17, 10);
            }
        }

        public override byte FirstTypeByte => 0xd5;
        public override byte SecondTypeByte => 0x54;
    }
}
