/*
 * Stores the static IP address from a four-byte reply with type bytes 0xB7 and 0x7A into
 * WifiEtherConfig.Instance.StaticIpAddres, converted by IpAddressHelper.
 */
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class IpAddresResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => (byte)0xB7;
        public override byte SecondTypeByte => 0x7A;
        public override uint CorrectResponsePayloadLength => 4;

        public override Action<byte[]> SaveAction => SaveIpAddress;

        void SaveIpAddress(byte[] obj)
        {
            // Nothing is written when VerifyPayload rejects the bytes, so the prior address
            // remains.
            if (VerifyPayload(obj))
            {
                WifiEtherConfig.Instance.StaticIpAddres = IpAddressHelper.LoadIpAddressFromBytes(obj);
            }
        }
    }
}
