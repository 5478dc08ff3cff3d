/*
 * Decodes the three-byte Samsung state reply under type pair 0xB5/0xEA into WifiEtherConfig. A
 * value of 3 in byte 1 is treated as AP mode, not as a communication type, and it changes how the
 * connection flags are read.
 */
using System;
using SharedHelpers;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Models;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class WifiModulConfiguraionStateSamsungResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => 0xB5;
        public override byte SecondTypeByte => 0xEA;
        public override uint CorrectResponsePayloadLength => 3;
        public override Action<byte[]> SaveAction => SaveWifiModulConfig;
        
        public void SaveConfigFirstSecondByte()
        {
        }

        public void SaveWifiModulConfig(byte[] obj)
        {
            // The length 3 is passed explicitly, matching the three-byte slice the subclass hands
            // in even though that subclass's CorrectResponsePayloadLength is 4.
            if(VerifyPayload(obj,3))
            {
                // This must be written before the WiFi flag below, which reads it back. Example:
                // byte 1 = 3 with bit 3 set gives AP selected and active, WiFi not connected, and
                // the type unchanged.
                WifiEtherConfig.Instance.IsApModeSelected = obj[1] == 3;
                WifiEtherConfig.Instance.IsApModeActive = obj[1] == 3 && BitHelper.IsBitSetToTrue(3, obj[0]);
                // In AP mode the stored communication type keeps its previous value rather than
                // becoming 3.
                if(obj[1] != 3)
                {
                    WifiEtherConfig.Instance.WifiEtherCommunicationType = (Data.WifiConverterDeviceTypeHelper.WifiEtherDeviceType)obj[1];
                }
                WifiEtherConfig.Instance.IsConnectedToWifiNetwork = BitHelper.IsBitSetToTrue(3, obj[0]) && !WifiEtherConfig.Instance.IsApModeSelected;
                WifiEtherConfig.Instance.IsConnectedToMqttServer = BitHelper.IsBitSetToTrue(6, obj[0]);
            }
            
        }
    }
}
