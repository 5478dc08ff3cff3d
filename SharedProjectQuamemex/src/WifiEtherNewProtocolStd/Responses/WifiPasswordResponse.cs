/*
 * Response under type pair 0xb7/0x82 with a length that is not fixed. Its save action decodes the
 * whole payload as an ASCII string and stores it as the WiFi network password in the
 * WifiEtherConfig singleton.
 */
using System;
using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class WifiPasswordResponse : ResponsesWithDynamicResponseLength, ISavingDataSync
    {
        public override byte FirstTypeByte => 0xb7;
        public override byte SecondTypeByte => 0x82;
        public Action<byte[]> SaveAction => SaveWifiPassword;

        /// <summary>
        /// The payload is stored as is, with no length or content check before the ASCII
        /// conversion.
        /// </summary>
        void SaveWifiPassword(byte[] obj)
        {
            WifiEtherConfig.Instance.WifiNetworkPassword = obj.GetAsciiString();
        }

    }
}
