/*
 * Requests the keyboard lock PIN constant with type bytes 0xcc 0x00 and expects a 4-byte response
 * payload.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using WebModels.Enums;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using Pt32WifiMqtt.Data;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages.ConstantMessages.GettingData
{
    public class GetKeyboardLockPinMessage : ConstantMessageGettingDataBase
    {
        public override int ExpectedResponsePayloadLength => 4;

        public override bool CanBeUsed => GetCanBaChained();

        /// <summary>
        /// Pt1000 devices never get this message. Pt32Wifi needs firmware strictly higher than 18,
        /// 4, so 18, 4 itself is excluded. Every other device type gets true.
        /// </summary>
        private bool GetCanBaChained()
        {
            if (Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.DeviceType == DeviceType.Pt1000)
            {
                return false;
            }
            return Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.DeviceType == DeviceType.Pt32Wifi ? FirmwareVersionHelper.GetIsFirmwareHigher(Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.FirmwareVersion, 18, 4) : true;
        }

        public override byte FirstTypeByte => 0xcc;

        public override byte SecondTypeByte => 0x00;
    }
}
