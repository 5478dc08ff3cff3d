/*
 * Stores the controller's 212/86 reply as Pt41SharedConfig.KeepingTemp. The value is decoded from
 * the first payload byte and written only after VerifyPayload accepts it.
 */
using System;
using Pt41Shared;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Responses.ConstantResponses
{
    public class KeepingTempResponse : ConstantResponseBase
    {
        public override byte FirstTypeByte
        {
            get { return 212; }
        }

        public override byte SecondTypeByte
        {
            get { return 86; }
        }

        public override Action<byte[]> SaveAction
        {
            get { return SaveKeepingTemp; }
        }

        private void SaveKeepingTemp(byte[] paylod)
        {
            if (VerifyPayload(paylod))
            {
                // Decodes with GetTempFromByte, the counterpart of the GetByteFromTemp call used
                // in SendKeepingTempMessage.
                Pt41SharedConfig.Instance.KeepingTemp = ComProtocolHelper.GetTempFromByte(paylod[0]);
            }
        }
    }
}
