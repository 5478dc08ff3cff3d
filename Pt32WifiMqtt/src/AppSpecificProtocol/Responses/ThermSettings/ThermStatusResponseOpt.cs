/*
 * Handles the nine-byte status form by passing the first eight bytes to ThermStatusResponse and
 * reading the TUV setpoint from the last byte.
 */
using System;
using SharedHelpers;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Responses.ThermSettings
{
    public class ThermStatusResponseOpt : ResponseSavingDataSync
    {
        public override byte FirstTypeByte { get { return 0x80; } }
        public override byte SecondTypeByte { get { return 0x02; } }


        public override uint CorrectResponsePayloadLength { get { return 9; } }
        public override Action<byte[]> SaveAction => new Action<byte[]>(SaveThermStatusOpt);

        private void SaveThermStatusOpt(byte[] obj)
        {
            if (VerifyPayload(obj))
            {
                new ThermStatusResponse().SaveAction.Invoke(ArrayHelper.GetSubArray(obj, 0, obj.Length - 1));
                // obj[8] is halved and truncated by the int cast, so 101 gives 50. A zero byte
                // also marks TUV as inactive on the next line.
                OpenthermDataProject.OtConfig.Instance.TuvDesiredTemp = (int)(((double)obj[8]) / 2);
                OpenthermDataProject.OtConfig.Instance.IsTuvActive = obj[8] != 0;
            }

        }
    }
}
