/*
 * Sends the configured Pt59 summer average temperature as a single byte and is offered only when
 * the selected device is a Pt59AvThermostat. The second type byte 0x59 pairs it with
 * GetAverageTempForSummerPt59.
 */
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using WebModels.Enums;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages.ConstantMessages.SendingData
{
    public class SendAverageTempForSummerPt59: ConstantMessageSendingDataBase
    {
        public override bool CanBeUsed
        {
            get
            {
                if (Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.DeviceType ==
                    DeviceType.Pt59AvThermostat)
                {
                    return true;
                }

                return false;
            }
        }

        public override byte FirstTypeByte => 0x4C;
        public override byte SecondTypeByte => 0x59;
        public override byte[] GetPayload()
        {
            // AverageTempForSummerPt59 is read at call time, so the byte reflects the config as it
            // stands when the payload is built.
            return new byte[] {ComProtocolHelper.GetByteFromTemp(Pt32Config.Instance.AverageTempForSummerPt59)};
        }
    }
}
