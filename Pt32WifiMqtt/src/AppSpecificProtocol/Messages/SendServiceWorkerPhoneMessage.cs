/*
 * Writes the service worker phone number to a Pt59AvThermostat as a fixed 12-byte field. The
 * message is chainable and expects a 12-byte reply.
 */
using Pt32WifiMqtt.Data;
using SharedHelpers;
using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using WebModels.Enums;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages
{
    public class SendServiceWorkerPhoneMessage : MessageSendingData , IMessageAbleToBeChained
    {
        public override bool CanBeUsed => Pt32SpecificData.GetInstance()?.Pt32AppWidthDataNotGen?.SelectedDevice
                                              ?.DeviceType == DeviceType.Pt59AvThermostat;
        public int ExpectedResponsePayloadLength => 12;
        public override byte FirstTypeByte => 0x53;
        public override byte SecondTypeByte => 0x54;

        public override byte[] GetPayload()
        {
            // The phone number is turned into number bytes with a limit of 12 and padded to 12
            // with byte 32, so a short number still fills the whole field.
            return ArrayHelper.GetDataWithPadding(Pt32Config.Instance.ServiceWorkerPhoneNumber.GetNumbersBytes(12), (byte) 32, 12);
        }
    }

    
}
