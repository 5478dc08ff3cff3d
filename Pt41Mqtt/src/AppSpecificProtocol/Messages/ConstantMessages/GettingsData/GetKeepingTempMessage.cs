/*
 * Asks the controller for the keeping temperature. It is a constant getting-data message
 * identified by the type bytes 212/86, the same pair that KeepingTempResponse declares when it
 * stores the reply.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.ConstantMessages.GettingsData
{
    public class GetKeepingTempMessage : ConstantMessageGettingDataBase
    {
        public override byte FirstTypeByte
        {
            get
            {
                return 212;
            }
        }

        public override byte SecondTypeByte
        {
            get
            {
                return 86;
            }
        }
    }
}
