/*
 * Decodes the 8-byte 56/220 history frame into the desired temperature, the current temperature
 * and the output state.
 */
using System;
using Pt32WifiMqtt.Data;
using SharedHelpers;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Responses
{
    public class HistoryDataResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => 56;

        public override byte SecondTypeByte => 220;

        public override uint CorrectResponsePayloadLength => 8;

        public override Action<byte[]> SaveAction => SaveResponse;

        private void SaveResponse(byte[] payload)
        {
            if (!VerifyPayload(payload))
            {
                return;
            }

            // A zero byte here means no new desired temperature, so the previous value is kept.
            if (payload[5] != 0)
            {
                Pt32SpecificData.GetInstance().Pt32WifiConfig.DesiredTemp = ComProtocolHelper.GetTempFromByte(payload[5]);
            }
            byte firstByte = 0;
            byte secondByte = 0;

            // The whole-degree part comes from payload[6] and the tenths from payload[7]. For
            // example, 21 and 5 give 21 + 5 / 10.0 = 21.5.
            firstByte = BitHelper.GetDataOnBits(0, 6, payload[6]);
            secondByte = BitHelper.GetDataOnBits(0, 3, payload[7]);

            Pt32SpecificData.GetInstance().Pt32WifiConfig.CurrentTemp = firstByte + secondByte / 10.0;
            // Bit 7 of payload[6] is a sign flag. When it is set, Pt32Config.Instance.CurrentTemp
            // is negated.
            if (BitHelper.IsBitSetToTrue(7, payload[6]))
            {
                Pt32Config.Instance.CurrentTemp *= -1;
            }
            // Bit 7 of payload[7] is the output on/off state.
            ComProtocolConfig.Instance.IsOutputOn = BitHelper.IsBitSetToTrue(7, payload[7]);
        }
    }
}
