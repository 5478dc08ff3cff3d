/*
 * Reads a one-byte reply with type bytes 0xB7 and 0x7E and stores whether DHCP is in use in the
 * shared WifiEtherConfig instance. SaveAction exposes the private saver as the delegate that
 * callers run with the payload.
 */
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.NewComProtocol.Responses;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System;
using Xamarin.Essentials;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class DHCPResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => 0xB7;
        public override byte SecondTypeByte => 0x7E;

        public override Action<byte[]> SaveAction => SaveIsDhcpUsed;

        public override uint CorrectResponsePayloadLength => 1;

        void SaveIsDhcpUsed(byte[] obj)
        {
            if (VerifyPayload(obj))
            {
                // Only a byte equal to 1 means true; 0, 2 or any other value stores false. A
                // payload rejected by VerifyPayload leaves the old setting untouched.
                WifiEtherConfig.Instance.IsDhcpUsed = obj[0] == 1;
            }
        }
    }


}
