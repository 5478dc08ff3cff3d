// A stand-in of the outside package Xamarin.Essentials, written from the callers in SharedProjectQuamemex: the
// phone's network access, read here from the machine's network interfaces.
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        None = 1,
        Internet = 4
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess =>
            NetworkInterface.GetIsNetworkAvailable() ? NetworkAccess.Internet : NetworkAccess.None;
    }
}
