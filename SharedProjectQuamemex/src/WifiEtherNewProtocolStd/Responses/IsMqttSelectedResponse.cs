/*
 * Reads a one-byte reply with type bytes 0xB7 and 0x84 and sets
 * WifiEtherConfig.Instance.ShouldConnectToMqtt from it.
 */
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class IsMqttSelectedResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => (byte)0xB7;
        public override byte SecondTypeByte => 0x84;
        public override uint CorrectResponsePayloadLength => 1;

        public override Action<byte[]> SaveAction => SaveIsMqtt;

        void SaveIsMqtt(byte[] obj)
        {
            if (VerifyPayload(obj))
            {
                // Only the value 1 yields true; any other byte yields false.
                WifiEtherConfig.Instance.ShouldConnectToMqtt = obj[0] == 1;
            }
        }
    }
}
