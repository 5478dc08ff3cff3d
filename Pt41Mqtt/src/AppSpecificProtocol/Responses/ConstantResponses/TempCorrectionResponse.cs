/*
 * Stores the controller's 203/84 reply as ComProtocolConfig.TempCorrection, decoded through
 * ComProtocolHelper.GetCorrectionTempFromByte. The save runs through SaveAction and writes only
 * when VerifyPayload accepts the payload.
 */
using System;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Responses.ConstantResponses
{
    public class TempCorrectionResponse : ConstantResponseBase
    {
        public override byte FirstTypeByte
        {
            get { return 203; }
        }

        public override byte SecondTypeByte
        {
            get { return 84; }
        }

        public override Action<byte[]> SaveAction
        {
            get { return SaveKeepingTemp; }
        }

        private void SaveKeepingTemp(byte[] payload)
        {
            if (VerifyPayload(payload))
            {
                // Only the first byte is used. It is decoded with the correction-specific helper
                // rather than the plain temperature one.
                ComProtocolConfig.Instance.TempCorrection = ComProtocolHelper.GetCorrectionTempFromByte(payload[0]);
            }
        }
    }
}
