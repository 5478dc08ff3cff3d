/*
 * Sends the valve/boiler hysteresis from Pt41SharedConfig as a one-byte constant message with type
 * bytes 72/86.
 */
using Pt41Shared;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.ConstantMessages.SendingData
{
    public class SendValveBoilerHystMessage : ConstantMessageSendingDataBase
    {
        public override byte FirstTypeByte
        {
            get { return 72; }
        }

        public override byte SecondTypeByte
        {
            get { return 86; }
        }

        public override byte[] GetPayload()
        {
            // Doubling stores half-unit steps in a whole byte: 2.5 becomes 5, and
            // ValveBoilerHystResponse divides by 2d to get 2.5 back. The cast drops any remaining
            // fraction, so 2.7 is sent as 5.
            return new[] { (byte)(Pt41SharedConfig.Instance.HysteresisValveBoiler * 2d) };
        }
    }
}
