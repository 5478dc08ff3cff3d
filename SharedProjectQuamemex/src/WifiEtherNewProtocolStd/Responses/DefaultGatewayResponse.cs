/*
 * Stores the default gateway from a four-byte reply with type bytes 0xB7 and 0x7C into
 * WifiEtherConfig.Instance. SaveAction hands the payload to SaveDefaultGateway, which converts it
 * with IpAddressHelper.
 */
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class DefaultGatewayResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => 0xB7;
        public override byte SecondTypeByte => 0x7C;

        public override uint CorrectResponsePayloadLength => 4;

        public override Action<byte[]> SaveAction => SaveDefaultGateway;

        void SaveDefaultGateway(byte[] obj)
        {
            // A rejected payload leaves the stored gateway unchanged.
            if (VerifyPayload(obj))
            {
                WifiEtherConfig.Instance.WifiEtherDefaultGateway = IpAddressHelper.LoadIpAddressFromBytes(obj);
            }
        }
    }

}
