/*
 * Sends the geofencing temperature as one byte, but only to Pt32 devices whose firmware passes a
 * version check specific to each model. It derives from MessageSendingData rather than from the
 * constant-message base that its neighbours use.
 */
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using WebModels.Enums;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages.ConstantMessages.SendingData
{
    public class SendGeofenceTempMessage : MessageSendingData
    {
        public override bool CanBeUsed
        {
            get
            {
                // Pt32Wifi needs FirmwareVersionHelper.GetIsFirmwareHigherOrEqual to pass for 19
                // and 6, and Pt32Gsm for 17 and 10. Every other device type, Pt59AvThermostat
                // included, gets false.
                if (Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.DeviceType ==
                    DeviceType.Pt32Wifi)
                {
                    return FirmwareVersionHelper.GetIsFirmwareHigherOrEqual(Pt32SpecificData.GetInstance().AppWidthDataNotGen
                        .SelectedDevice.FirmwareVersion, 19, 6);
                }else if (Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.DeviceType ==
                          DeviceType.Pt32Gsm)
                {
                    return FirmwareVersionHelper.GetIsFirmwareHigherOrEqual(Pt32SpecificData.GetInstance().AppWidthDataNotGen
                        .SelectedDevice.FirmwareVersion, 17, 10);
                }

                return false;
            }
        }

        public override byte FirstTypeByte => 0x55;
        public override byte SecondTypeByte => 0x54;
        public override byte[] GetPayload()
        {
            // GeofencingTemperature is encoded with the same GetByteFromTemp helper that the other
            // temperature messages use, giving a single-byte payload.
            return new byte[] {ComProtocolHelper.GetByteFromTemp(Pt32Config.Instance.GeofencingTemperature)};
        }
    }
}
