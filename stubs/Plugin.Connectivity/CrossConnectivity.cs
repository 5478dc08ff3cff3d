// A stand-in of the outside package Xam.Plugin.Connectivity, written from the callers in SharedProjectQuamemex:
// whether the phone has a network connection, read here from the machine's network interfaces.
using System.Net.NetworkInformation;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static ConnectivityImplementation Current { get; } = new ConnectivityImplementation();
    }

    public class ConnectivityImplementation
    {
        /// <summary>True while any network interface other than loopback is up.</summary>
        public bool IsConnected => NetworkInterface.GetIsNetworkAvailable();
    }
}
