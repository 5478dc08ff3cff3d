/*
 * Parses a four-byte test reply with type bytes 0xB7 and 0x14 into the connected device type and
 * the firmware number, both stored on WifiEtherConfig.Instance.
 */
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System;
using SharedHelpers;
using PreDeviceType = SharedProjectQuamemex.WiFiEtherConfiguration.Data.WifiEtherConfig.PreDeviceType;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class TestResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => 0xB7;
        public override byte SecondTypeByte => 0x14;

        public override Action<byte[]> SaveAction => SaveTestWifiEther;

        public override uint CorrectResponsePayloadLength => 4;

        void SaveTestWifiEther(byte[] obj)
        {
            if (VerifyPayload(obj))
            {

                // Byte 0 is an ASCII digit; subtracting 48, the code of '0', gives its value, so
                // 0x33 ('3') becomes PreDeviceType 3.
                WifiEtherConfig.Instance.ConnectedWifiEtherDeviceType = (PreDeviceType) (obj[0]-48);

                // Bytes 1 to 3 form the firmware number through BitHelper.GetUintFromBytes.
                WifiEtherConfig.Instance.WifiEtherFirmwareNumber = BitHelper.GetUintFromBytes(ArrayHelper.GetSubArrayToEnd(obj, 1));
            }
        }
    }
}
