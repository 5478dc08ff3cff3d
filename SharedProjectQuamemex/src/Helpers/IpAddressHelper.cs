using System.Net;

namespace SharedProjectQuamemex.Helpers
{
    ///<summary>Ip address loader and parser.</summary>
    public static class IpAddressHelper
    {
        ///<summary>Loads ip address from bytes.</summary>
        ///<returns>Ip Adress.</returns>
        public static string LoadIpAddressFromBytes(byte[] bytes)
        {
            // Only four-byte IPv4 arrays are accepted. Null, IPv6 or other lengths give an empty
            // string.
            if (bytes != null && bytes.Length == 4)
            {
                return new IPAddress(bytes).ToString();
            }
            return string.Empty;
        }
        ///<summary>Loads ip address from string.</summary>
        ///<returns>Ip address.</returns>
        public static IPAddress LoadIpAddressFromString(string ipAddress)
        {
            IPAddress ip;
            // The result flag is ignored. On invalid or null input, ip is null and null is
            // returned.
            IPAddress.TryParse(ipAddress, out ip);

            return ip;
        }

    }
}
