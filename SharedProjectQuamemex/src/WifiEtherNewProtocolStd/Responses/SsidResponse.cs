/*
 * Decodes a variable-length reply with type bytes 0xB7 and 0x81 as UTF-8 and stores it as the SSID
 * in WifiEtherConfig.Instance.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class SsidResponse : ResponsesWithDynamicResponseLength, ISavingDataSync
    {
        public override byte FirstTypeByte => (byte)0xB7;
        public override byte SecondTypeByte => 0x81;

        public Action<byte[]> SaveAction => SaveSsid;

        void SaveSsid(byte[] obj)
        {
            try
            {
                WifiEtherConfig.Instance.Ssid = System.Text.Encoding.UTF8.GetString(obj);
            }
            catch
            {
                WifiEtherConfig.Instance.Ssid = string.Empty;
            }
        }
    }
}
