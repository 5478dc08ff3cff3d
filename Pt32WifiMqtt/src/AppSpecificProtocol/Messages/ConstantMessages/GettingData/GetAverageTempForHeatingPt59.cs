/*
 * Declares a constant data request for the Pt59 thermostat, identified by type bytes 0xCC and
 * 0x58, and offered only when the selected device is a Pt59AvThermostat.
 */
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using WebModels.Enums;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages.ConstantMessages.GettingData
{
    public class GetAverageTempForHeatingPt59 : ConstantMessageGettingDataBase
    {
        public override bool CanBeUsed
        {
            get
            {
                // SelectedDevice is read without null checks, so a device must already be selected
                // before CanBeUsed is queried.
                if (Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.DeviceType ==
                    DeviceType.Pt59AvThermostat)
                {
                    return true;
                }

                return false;
            }
        }
        public override byte FirstTypeByte => 0xCC;
        public override byte SecondTypeByte => 0x58;
    }
}
