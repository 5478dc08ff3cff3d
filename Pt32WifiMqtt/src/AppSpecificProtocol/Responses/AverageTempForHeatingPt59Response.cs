/*
 * Decodes response 204/'X' and stores the first payload byte, converted by GetTempFromByte, as the
 * heating average temperature in Pt32Config.
 */
using System;
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Responses
{
    public class AverageTempForHeatingPt59Response : ConstantResponseBase
    {
        public override byte FirstTypeByte => 204;

        public override byte SecondTypeByte => (byte)'X';

        public override Action<byte[]> SaveAction => payload =>
           {
               // If VerifyPayload rejects the payload, the stored value is left unchanged.
               if (VerifyPayload(payload))
               {
                   Pt32Config.Instance.AverageTempForHeatingPt59AutoSummerMode = ComProtocolHelper.GetTempFromByte(payload[0]);
               }
           };
    }
}
