/*
 * Decodes a three-byte state reply under type pair 0x80/0x1c into the WifiEtherConfig singleton,
 * acting only when VerifyPayload accepts the array. Byte 0 gives the WiFi and MQTT connection
 * flags, byte 1 the device type, and byte 2 is not read.
 */
using System;
using SharedHelpers;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Models;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class WifiModulConfiguraionStateResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => 0x80;
        public override byte SecondTypeByte => 0x1c;
        public override uint CorrectResponsePayloadLength => 3;
        public override Action<byte[]> SaveAction => SaveWifiConfig;
        void SaveWifiConfig(byte[] obj)
        {
            if(VerifyPayload(obj))
            {
                // Bit 3 of byte 0, as tested by BitHelper, marks the WiFi connection and bit 6
                // marks the MQTT connection. Byte 1 is cast straight to the enum without a range
                // check.
                WifiEtherConfig.Instance.IsConnectedToWifiNetwork = BitHelper.IsBitSetToTrue(3, obj[0]);
                WifiEtherConfig.Instance.IsConnectedToMqttServer = BitHelper.IsBitSetToTrue(6, obj[0]);
                WifiEtherConfig.Instance.WifiEtherCommunicationType = (Data.WifiConverterDeviceTypeHelper.WifiEtherDeviceType)obj[1];
            }
        }

    }
}
