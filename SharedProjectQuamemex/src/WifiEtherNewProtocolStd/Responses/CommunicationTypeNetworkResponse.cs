/*
 * Handles the device's one-byte B7 78 response, which reports the network communication type. When
 * VerifyPayload accepts the payload, the byte sets the AP-mode flag in WifiEtherConfig. For any
 * value other than AP mode, it also becomes the stored communication type.
 */
using System;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using static SharedProjectQuamemex.Data.WifiConverterDeviceTypeHelper;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class CommunicationTypeNetworkResponse : ResponseSavingDataSync
    {
        #region implemented abstract members of ResponseBase

        public override byte FirstTypeByte => 0xB7;

        public override byte SecondTypeByte => 0x78;

        public override Action<byte[]> SaveAction => SaveCommunicationType;

        public override uint CorrectResponsePayloadLength => 1;

        private	void SaveCommunicationType(byte[] obj)
            {
                if(VerifyPayload(obj))
                {
                // The flag is true only when the byte equals the APMODE value, and false for every
                // other byte.
                WifiEtherConfig.Instance.IsApModeSelected = (obj[0] == (byte)WifiEtherDeviceType.APMODE);

                // AP mode is recorded only through the flag. An APMODE byte keeps the earlier
                // WifiEtherCommunicationType, while any other byte both clears the flag and
                // replaces the type.
                if (obj[0] != (byte)WifiEtherDeviceType.APMODE)
                {
                    WifiEtherConfig.Instance.WifiEtherCommunicationType = (WifiEtherDeviceType)obj[0];
                }
            }
            }

        #endregion
    }
}
