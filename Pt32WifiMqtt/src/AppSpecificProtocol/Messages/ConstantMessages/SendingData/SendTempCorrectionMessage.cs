/*
 * Sends the temperature correction as one byte to any device except Pt59AvThermostat, substituting
 * a fixed value for older Pt32Wifi firmware.
 */
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.Pages;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages.ConstantMessages.SendingData
{
    public class SendTempCorrectionMessage : ConstantMessageSendingDataBase
    {
        public override bool CanBeUsed
        {
            get
            {
                // Here the device type comes from AppBase.Current, while GetPayload reads it
                // through Pt32SpecificData.
                if (((AppBase) (AppBase.Current)).AppWidthDataBaseNotGeneric.SelectedDevice.DeviceType ==
                    WebModels.Enums.DeviceType.Pt59AvThermostat)
                {
                    return false;
                }
                return true;
            }
        }

        public override byte FirstTypeByte => 0x4B;
        public override byte SecondTypeByte => 0x54;
        public override byte[] GetPayload()
        {

            // For a Pt32Wifi whose firmware does not pass GetIsFirmwareHigher against 18 and 4,
            // the configured TempCorrection is ignored and byte 100 is sent. Other devices and
            // newer firmware get GetByteFromTempCorrection of the config value.
            if (Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen.SelectedDevice.DeviceType ==
                WebModels.Enums.DeviceType.Pt32Wifi && 
                !FirmwareVersionHelper.GetIsFirmwareHigher(Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen.SelectedDevice.FirmwareVersion, 18, 4))
            {
                return new byte[]{100};
            }
            return new byte[] { ComProtocolHelper.GetByteFromTempCorrection(ComProtocolConfig.Instance.TempCorrection) };
        }
    }
}
