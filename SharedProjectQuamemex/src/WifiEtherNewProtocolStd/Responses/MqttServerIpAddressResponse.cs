/*
 * Stores the MQTT server address from a four-byte reply with type bytes 0xB7 and 0x85 into
 * WifiEtherConfig.Instance.MqttIpAddress, converted by IpAddressHelper.
 */
using System;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class MqttServerIpAddressResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => 0xB7;
        public override byte SecondTypeByte => 0x85;
        public override uint CorrectResponsePayloadLength => 4;

        public override Action<byte[]> SaveAction => SaveMqttIpAddress;

        void SaveMqttIpAddress(byte[] obj)
        {
            // On a rejected payload the stored MQTT address is left as it was.
            if (VerifyPayload(obj))
            {
                WifiEtherConfig.Instance.MqttIpAddress = IpAddressHelper.LoadIpAddressFromBytes(obj);
            }
        }
    }
}
