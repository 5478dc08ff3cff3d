/*
 * Handles the device's B7 8C response, whose payload length varies. Its save action decodes the
 * payload as UTF-8 and stores the result as the access-point SSID in the shared WifiEtherConfig
 * instance.
 */
using System;
using System.Text;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class ApSSIDResponse : ResponsesWithDynamicResponseLength, ISavingDataSync
    {
        #region ISavingDataSync

        public Action<byte[]> SaveAction => SaveApSSID;

        private void SaveApSSID(byte[] payload)
        {
            // A null payload skips the save and keeps the old SSID.
            if (payload != null)
            {
                try
                {
                    WifiEtherConfig.Instance.ApModeSSID = Encoding.UTF8.GetString(payload);
                }
                catch
                {
                    WifiEtherConfig.Instance.ApModeSSID = string.Empty;
                }
            }
        }

        #endregion

        #region implemented abstract members of ResponsesWithDynamicResponseLength

        public override byte FirstTypeByte => 0xB7;

        public override byte SecondTypeByte => 0x8C;

        #endregion

        

    }
}
