/*
 * Writes the service worker name to a Pt59AvThermostat as a fixed 10-byte field. The message is
 * chainable and expects a 10-byte reply.
 */
using Pt32WifiMqtt.Data;
using SharedHelpers;
using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using WebModels.Enums;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages
{
    public class SendServiceWorkerNameMessage : MessageSendingData , IMessageAbleToBeChained
    {
        public override bool CanBeUsed => Pt32SpecificData.GetInstance()?.Pt32AppWidthDataNotGen?.SelectedDevice
                                                  ?.DeviceType == DeviceType.Pt59AvThermostat;
        public override byte FirstTypeByte => 0x53;
        public override byte SecondTypeByte => 0x4A;
        public int ExpectedResponsePayloadLength => 10;

        public override byte[] GetPayload()
        {
            // The name is converted to ASCII bytes with a limit of 10, then GetDataWithPadding
            // fills it out to 10 bytes with byte 32, so short names still yield a full field.
            return ArrayHelper.GetDataWithPadding(Pt32Config.Instance.ServiceWorkerName.GetAscciConvertedBytes(10), (byte) 32, 10);
        }
    }

    
}
