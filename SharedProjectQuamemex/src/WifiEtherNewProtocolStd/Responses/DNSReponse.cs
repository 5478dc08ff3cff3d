/*
 * Stores the DNS server address from a four-byte reply with type bytes 0xB7 and 0x7D into the
 * shared WifiEtherConfig instance, converting the bytes with IpAddressHelper.
 */
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System;
using SharedProjectQuamemex.Helpers;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class DNSReponse : ResponseSavingDataSync
    {


        public override byte FirstTypeByte => 0xB7;
        public override byte SecondTypeByte => 0x7D;

        public override uint CorrectResponsePayloadLength => 4;

        public override Action<byte[]> SaveAction => SaveDns;

        void SaveDns(byte[] obj)
        {
            // When VerifyPayload rejects the payload, the previously stored DNS address stays as
            // it was.
            if (VerifyPayload(obj))
            {
                WifiEtherConfig.Instance.DnsServerAddress = IpAddressHelper.LoadIpAddressFromBytes(obj);
            }
        }
    }
}
