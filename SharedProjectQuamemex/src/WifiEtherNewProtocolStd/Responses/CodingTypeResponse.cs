/*
 * Handles the device's one-byte B7 80 response. It stores that byte as the Rm04 coding in
 * WifiEtherConfig, but only when VerifyPayload accepts the payload.
 */
using System;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class CodingTypeResponse : ResponseSavingDataSync
    {
        #region implemented abstract members of ResponseBase

        public override byte FirstTypeByte => 0xB7;

        public override byte SecondTypeByte => 0x80;

        /// <summary>
        /// The save step reads only obj[0], so one byte is all that is used.
        /// </summary>
        public override uint CorrectResponsePayloadLength => 1;

        #endregion

        #region ISavingDataSync

        public override Action<byte[]> SaveAction => SaveCoddingType;

        private void SaveCoddingType(byte[] obj)
        {
            if (VerifyPayload(obj))
            {
                // The byte is cast directly to the enum, so byte 2 becomes the Rm04Codings value
                // 2.
                WifiEtherConfig.Instance.Rm04Coding = (Rm04Codings)obj[0];
            }
        }
        #endregion

    }
}
