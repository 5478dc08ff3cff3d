/*
 * Asks for the valve/boiler hysteresis as a constant getting-data message with type bytes 200/86.
 * It matches ValveBoilerHystResponse, which halves the returned byte into a double.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.ConstantMessages.GettingsData
{
    public class GetValveBoilerHystMessage : ConstantMessageGettingDataBase
    {
        public override byte FirstTypeByte
        {
            get
            {
                return 200;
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
