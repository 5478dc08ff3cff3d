namespace SharedProjectQuamemex.WiFiEtherConfiguration.Data
{
    /// <summary>
    /// Connection state of the device's Wi-Fi/Ethernet module as the set-up screens show it.
    /// </summary>
    public interface IWiFiEtherConfig
    {
        bool IsConnectedToWifiNetwork { get; set; }

        bool IsConnectedToMqttServer { get; set; }

        string ConnectedToText { get; }
    }
}
