/*
 * Builds the one-byte regulation type from the selection flags in ComProtocolConfig and repairs
 * the config when no flag is set. The message is offered for every device except Pt59AvThermostat.
 */
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.Pages;
using WebModels.Enums;
using Pt32WifiMqtt.Data;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages.ConstantMessages.SendingData
{
    public class SendRegulationTypeMessage : ConstantMessageSendingDataBase
    {
        public override bool CanBeUsed
        {
            get
            {
                if (( (AppBase)(AppBase.Current)).AppWidthDataBaseNotGeneric
                                   .SelectedDevice.DeviceType == DeviceType.Pt59AvThermostat)
                {
                    return false;
                }
                return true;
            }
        }

        public override byte FirstTypeByte => 0x44;
        public override byte SecondTypeByte => 0x52;
        public override byte[] GetPayload()
        {
            byte regulationTypeByte = 0;
            // Hysteresis takes precedence over PI, but the PID check below is independent, so PID
            // overrides both. For example, with hysteresis and PID both set, the byte is 0x44.
            if (ComProtocolConfig.Instance.IsHysteresisSelected)
            {
                regulationTypeByte = 0x48;
            }
            else if (ComProtocolConfig.Instance.IsPiSelected)
            {
                regulationTypeByte = 0x50;
            }

            if (ComProtocolConfig.Instance.IsPidSelected)
            {
                regulationTypeByte = 0x44;
            }

            if (regulationTypeByte == 0)//bad configuration can never be 0
            {
                // This fallback writes back to ComProtocolConfig, so building a payload can change
                // shared configuration as a side effect.
                ComProtocolConfig.Instance.IsHysteresisSelected = true;//set manually to be consistent in UI
                regulationTypeByte = 0x48;
            }

            return new byte[] { regulationTypeByte };
        }
    }
}
