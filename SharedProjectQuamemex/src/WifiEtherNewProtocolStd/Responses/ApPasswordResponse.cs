/*
 * Handles the device's B7 8D response, whose payload length varies. Its save action turns the
 * payload into text with GetAsciiString and stores it as the access-point password in the shared
 * WifiEtherConfig instance.
 */
using System;
using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol;


namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class ApPasswordResponse : ResponsesWithDynamicResponseLength, ISavingDataSync
    {
        #region ISavingDataSync

        public Action<byte[]> SaveAction => SaveApPassword;

        private void SaveApPassword (byte[] payload)
        {
            // A null payload leaves the previously stored access-point password unchanged.
            if(payload != null)
            {
                WifiEtherConfig.Instance.ApModePassword = payload.GetAsciiString();
            }
        }
        #endregion


        #region implemented abstract members of ResponsesWithDynamicResponseLength

        public override byte FirstTypeByte => 0xB7;

        public override byte SecondTypeByte => 0x8D;

        #endregion

    }
}
