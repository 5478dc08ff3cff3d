/*
 * Decodes response 203/'T' into the temperature correction in ComProtocolConfig, using the byte
 * extension GetCorrectionTempFromByte rather than GetTempFromByte.
 */
using System;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Responses
{
    public class TempCorrectionResponse : ConstantResponseBase
    {
        public override byte FirstTypeByte => 203;

        public override byte SecondTypeByte => (byte)'T';
        public override Action<byte[]> SaveAction => (obj) =>
        {
            if (VerifyPayload(obj))
            {
                ComProtocolConfig.Instance.TempCorrection = obj[0].GetCorrectionTempFromByte();
            }
        };
    }
}
