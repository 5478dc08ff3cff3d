/*
 * Asks for the temperature correction as a constant getting-data message with type bytes 203/84.
 * TempCorrectionResponse declares the same pair and stores the value in ComProtocolConfig.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.ConstantMessages.GettingsData
{
    public class GetTempCorrectionMessage : ConstantMessageGettingDataBase
    {
        public override byte FirstTypeByte
        {
            get
            {
                return 203;
            }
        }

        public override byte SecondTypeByte
        {
            get
            {
                return 84;
            }
        }
    }
}
