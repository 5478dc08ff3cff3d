/*
 * Sends a device test command whose single payload byte is the TestType value chosen at
 * construction.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages
{
    public class Pt32TestMessage : MessageSendingData
    {
        public override byte FirstTypeByte => 0x00;
        public override byte SecondTypeByte => 0x19;
        public Pt32TestMessage(TestType testType)
        {
            _testType = testType;
        }
        /// <summary>
        /// Each member is a distinct bit. GetPayload casts the value as it is, so a combined value
        /// would be sent as the union of its bits.
        /// </summary>
        public enum TestType
        {
            Rele = 0x01,
            Sensor = 0x02,
            Gsm = 0x04,
            OtCarrierMode = 0x08,
            EttOff = 0x10
        }
        private readonly TestType _testType;

        public override byte[] GetPayload()
        {
            return new byte[] { (byte)_testType };
        }
    }
}
