/*
 * Decodes the reply that reports the heating circuit's operating time and stores it in the shared
 * ComProtocolConfig instance, but only when VerifyPayload accepts the payload.
 */
using System;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Responses
{
    /// <summary>
    /// Heating-circuit (UT) operating time: 0xD5 0x43, 3 bytes [hours high, hours low, minutes].
    /// </summary>
    public class UtClockManageResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => 0xD5;
        public override byte SecondTypeByte => 0x43;
        public override uint CorrectResponsePayloadLength => 3;

        public override Action<byte[]> SaveAction => payload =>
        {
            if (VerifyPayload(payload))
            {
                // << binds tighter than |, so [0x01, 0x2C, 30] gives 256 + 44 = 300 hours and 30
                // minutes; TimeSpan accepts hours above 23.
                ComProtocolConfig.Instance.UtActiveFor = new TimeSpan(payload[0] << 8 | payload[1], payload[2], 0);
            }
        };
    }
}
