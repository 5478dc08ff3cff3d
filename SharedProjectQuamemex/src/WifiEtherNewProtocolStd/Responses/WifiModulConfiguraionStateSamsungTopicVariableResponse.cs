/*
 * Handles the four-byte variant of the Samsung state reply under the same type pair as its base.
 */
using System;
using SharedHelpers;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Models;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class WifiModulConfiguraionStateSamsungTopicVariableResponse : WifiModulConfiguraionStateSamsungResponse
    {
        public override byte FirstTypeByte => base.FirstTypeByte;
        public override byte SecondTypeByte => base.SecondTypeByte;
        public override uint CorrectResponsePayloadLength => 4;
        public override Action<byte[]> SaveAction => SaveWifiModulConfigState;


        /// <summary>
        /// After VerifyPayload accepts the four-byte payload, it passes only the first three bytes
        /// to the base decoding, so the fourth byte is ignored.
        /// </summary>
        public void SaveWifiModulConfigState(byte[] obj)
        {
            if(VerifyPayload(obj))
            {
                SaveWifiModulConfig(ArrayHelper.GetSubArray(obj, 0, 3));
            }
        }
    }
}
