/*
 * Handles the ten-byte status form. The first nine bytes go to ThermStatusResponseOpt, which
 * strips one more byte and hands eight to ThermStatusResponse.
 */
using System;
using SharedHelpers;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Responses.ThermSettings
{
    public class ThermStatusResponseLengthTenResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte { get { return 0x80; } }
        public override byte SecondTypeByte { get { return 0x02; } }


        public override uint CorrectResponsePayloadLength { get { return 10; } }
        public override Action<byte[]> SaveAction => new Action<byte[]>(SaveThermStatusOpt);

        private void SaveThermStatusOpt(byte[] obj)
        {
            if (VerifyPayload(obj))
            {
                // GetSubArray drops only the last byte, so the nested parser gets exactly the
                // nine-byte length it expects.
                new ThermStatusResponseOpt().SaveAction.Invoke(ArrayHelper.GetSubArray(obj, 0, obj.Length - 1));

                // The last byte, obj[9], carries only the NTP time flag in bit 0. It is written
                // after the nested parsers return from their synchronous part.
                SharedConfig.Instance.IsWifiModuleGettingTimeFromNtp = BitHelper.IsBitSetToTrue(0, obj[9]);
            }
        }
    }
}
