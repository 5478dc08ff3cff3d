/*
 * Stores the network mask from a four-byte reply with type bytes 0xB7 and 0x7B into
 * WifiEtherConfig.Instance.WifiEtherNetworkMask via IpAddressHelper.
 */
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class NetworkMaskResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => (byte)0xB7;
        public override byte SecondTypeByte => 0x7B;
        public override uint CorrectResponsePayloadLength => 4;

        public override Action<byte[]> SaveAction => SaveNetworkMask;

        void SaveNetworkMask(byte[] obj)
        {
            // A payload that fails VerifyPayload leaves the stored mask unchanged.
            if (VerifyPayload(obj))
            {
                WifiEtherConfig.Instance.WifiEtherNetworkMask = IpAddressHelper.LoadIpAddressFromBytes(obj);
            }
        }
    }
}
