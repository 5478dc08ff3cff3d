/*
 * Opens the device's Wi-Fi settings asynchronously and returns a bool result.
 */
using System.Threading.Tasks;

namespace SharedProjectQuamemex.WifiWorkers
{
    public interface IWifiConnector
    {
        Task<bool> NavigateToWifiSettings();
    }
}
