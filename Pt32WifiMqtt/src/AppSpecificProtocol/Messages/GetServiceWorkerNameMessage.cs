/*
 * Requests the service worker name from a Pt59AvThermostat; it is chainable, with a 10-byte
 * response expected. The null-conditional chain makes CanBeUsed false rather than throwing when
 * the instance, data or device is null.
 */
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using WebModels.Enums;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages
{
    public class GetServiceWorkerNameMessage : MessageGettingData, IMessageAbleToBeChained
    {
        public override bool CanBeUsed => Pt32SpecificData.GetInstance()?.Pt32AppWidthDataNotGen?.SelectedDevice
                                                  ?.DeviceType == DeviceType.Pt59AvThermostat;
        public override byte FirstTypeByte => 0xD3;
        public override byte SecondTypeByte => 0x4A;
        public int ExpectedResponsePayloadLength => 10;
    }
}
