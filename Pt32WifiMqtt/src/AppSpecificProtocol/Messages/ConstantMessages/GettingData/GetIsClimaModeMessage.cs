/*
 * Requests a constant using the type bytes 0xD4 0x4b. It is usable only while the app data's IsOpt
 * flag is false.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using Pt32WifiMqtt.Data;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages.ConstantMessages.GettingData
{
    public class GetIsClimaModeMessage : ConstantMessageGettingDataBase
    {
        public override bool CanBeUsed
        {
            get
            {
                return !Pt32SpecificData.GetInstance().AppWidthDataNotGen.IsOpt;
            }
        }

        public override byte FirstTypeByte => 0xD4;
        public override byte SecondTypeByte => 0x4b;
    }
}
