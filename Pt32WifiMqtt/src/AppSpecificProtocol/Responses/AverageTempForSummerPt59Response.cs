/*
 * Decodes response 204/'Y' and stores its first payload byte as the summer average temperature. It
 * shares the first type byte with the heating variant and differs only in the second.
 */
using System;
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Responses
{
    public class AverageTempForSummerPt59Response : ConstantResponseBase
    {
        public override byte FirstTypeByte => 204;

        public override byte SecondTypeByte => (byte) 'Y';

        public override Action<byte[]> SaveAction => payload =>
        {
            // A payload that fails VerifyPayload leaves the previous value untouched.
            if (VerifyPayload(payload))
            {
                Pt32Config.Instance.AverageTempForSummerPt59 = ComProtocolHelper.GetTempFromByte(payload[0]);
            }
        };
    }
}
