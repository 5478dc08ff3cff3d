/*
 * Sends the keyboard lock PIN as four bytes. The message marks the counter for change and can be
 * chained, with a four-byte response payload expected.
 */
using Pt32WifiMqtt.Data;
using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using WebModels.Enums;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages.ConstantMessages.SendingData
{
    public class SendKeyboardLockPinMessage : MessageSendingData, ICounterChanger , IMessageAbleToBeChained
    {
        public int ExpectedResponsePayloadLength => 4;
        public override bool CanBeUsed => GetCanBeUsed();

        /// <summary>
        /// Pt59AvThermostat is always refused. Pt32Wifi depends on GetIsFirmwareHigher against 18
        /// and 4, which is the non-inclusive helper, unlike the OrEqual variant used for
        /// geofencing. Any other device type is accepted.
        /// </summary>
        private bool GetCanBeUsed()
        {
            if (Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.DeviceType ==
                DeviceType.Pt59AvThermostat)
            {
                return false;
            }


            if (Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.DeviceType ==
                DeviceType.Pt32Wifi)
            {
                return FirmwareVersionHelper.GetIsFirmwareHigher(Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.FirmwareVersion, 18, 4);
            }

            return true;
        }

        public override byte FirstTypeByte => 0x4C;
        public override byte SecondTypeByte => 0x00;
        public override byte[] GetPayload()
        {
            // KeyboardLockKey is first brought to four characters with '0' as filler and then
            // converted into four number bytes, matching the four-byte expectation above.
            return ComProtocolConfig.Instance.KeyboardLockKey.GetSubstringWithLength(4, '0').GetNumbersBytes(4);
        }

        public bool ShouldChangeCounter => true;
    }
}
