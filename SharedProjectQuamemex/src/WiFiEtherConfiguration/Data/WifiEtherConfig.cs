/*
 * Holds the settings of the Wi-Fi/Ethernet module as one SQLite row whose properties report
 * changes through PropertyChanged. The constructor takes the running app from Application.Current
 * and subscribes a handler to PropertyChanged. Once the app's WifiEtherConfigRepository exists and
 * reports Initialized, that handler writes the static Instance through the repository's
 * connection. ConnectedToText is built from Ssid on each read and is marked Ignore, so it has no
 * column.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Pages;
using SQLite;

namespace SharedProjectQuamemex.WiFiEtherConfiguration.Data
{
    /// <summary>
    /// Settings row of the device's Wi-Fi/Ethernet module: the network it joins, its addresses,
    /// the AP mode and the server link. Any change is written to the database straight away.
    /// </summary>
    public class WifiEtherConfig : ConfigBase, IWiFiEtherConfig
    {
        /// <summary>
        /// Kind of module, reported by the module as one ASCII digit.
        /// </summary>
        public enum PreDeviceType
        {
            /// <summary>
            /// The numeric values are the digits the module reports, so they must not be
            /// renumbered.
            /// </summary>
            WifiType = 0,
            EthernetOnly = 1,
            Both = 2,
            SmartQuamemex = 3
        }

        /// <summary>
        /// The save handler always writes this object, whichever instance raised the change.
        /// </summary>
        public static WifiEtherConfig Instance;
        /// <summary>
        /// Kept so the save handler can reach AppSpecificData. The cast throws InvalidCastException
        /// if the running Application is not an AppBase; if Current is null, the handler fails on
        /// the first property change instead.
        /// </summary>
        readonly AppBase _currentApp;

        public WifiEtherConfig()
        {
            _currentApp = (AppBase)Xamarin.Forms.Application.Current;
            // A new row starts with DHCP on. Every other bool starts false, every string null, and
            // every enum and number zero.
            IsDhcpUsed = true;

            // Subscribed after the defaults, so the constructor itself never saves.
            PropertyChanged += async (sender, args) =>
            {
                // A change made before the repository exists or reports Initialized is kept only
                // in memory. It reaches the database with the first change after that, because
                // each save writes the whole row.
                if (_currentApp.AppSpecificData.WifiEtherConfigRepository != null && _currentApp.AppSpecificData.WifiEtherConfigRepository.Initialized)
                {
                    // The setter that raised the change does not wait for this write, so it
                    // returns before the row is stored.
                    await _currentApp.AppSpecificData.WifiEtherConfigRepository.Connection.UpdateAsync(Instance);
                }
            };
        }

        private string _ssid;

        public string Ssid
        {
            get { return _ssid; }
            set
            {
                // ConnectedToText is derived from Ssid, so a change of Ssid is announced for it as
                // well and bindings to the text refresh.
                Set(ref _ssid, value);
                RaisePropertyChanged(nameof(ConnectedToText));
            }
        }

        private string _wifiNetworkPassword;

        public string WifiNetworkPassword
        {
            get { return _wifiNetworkPassword; }
            set { Set(ref _wifiNetworkPassword, value); }
        }

        private string _apModeSSID;

        public string ApModeSSID
        {
            get { return _apModeSSID; }
            set { Set(ref _apModeSSID, value); }
        }

        private string _apModePassword;

        public string ApModePassword
        {
            get { return _apModePassword; }
            set { Set(ref _apModePassword, value); }
        }

        private string _staticIpAddres;

        public string StaticIpAddres
        {
            get { return _staticIpAddres; }
            // Addresses and the mask are kept as text, and the setters do no format checking.
            set { Set(ref _staticIpAddres, value); }
        }

        private string _wifiEtherNetworkMask;

        public string WifiEtherNetworkMask
        {
            get { return _wifiEtherNetworkMask; }
            set { Set(ref _wifiEtherNetworkMask, value); }
        }

        private string _wifiEtherDefaultGateway;

        public string WifiEtherDefaultGateway
        {
            get { return _wifiEtherDefaultGateway; }
            set { Set(ref _wifiEtherDefaultGateway, value); }
        }

        private string _dnsServerAddress;

        public string DnsServerAddress
        {
            get { return _dnsServerAddress; }
            set { Set(ref _dnsServerAddress, value); }
        }

        private string _mqttIpAddress;

        public string MqttIpAddress
        {
            get { return _mqttIpAddress; }
            set { Set(ref _mqttIpAddress, value); }
        }

        private bool _isDhcpUsed;

        public bool IsDhcpUsed
        {
            get { return _isDhcpUsed; }
            set { Set(ref _isDhcpUsed, value); }
        }

        private bool _isApModeSelected;

        public bool IsApModeSelected
        {
            get { return _isApModeSelected; }
            set { Set(ref _isApModeSelected, value); }
        }

        private bool _isApModeActive;

        public bool IsApModeActive
        {
            get { return _isApModeActive; }
            set { Set(ref _isApModeActive, value); }
        }

        private bool _isConnectedToWifiNetwork;

        public bool IsConnectedToWifiNetwork
        {
            get { return _isConnectedToWifiNetwork; }
            set { Set(ref _isConnectedToWifiNetwork, value); }
        }

        private bool _isConnectedToMqttServer;

        public bool IsConnectedToMqttServer
        {
            get { return _isConnectedToMqttServer; }
            set { Set(ref _isConnectedToMqttServer, value); }
        }

        private bool _isWifiEtherDeviceConnected;

        /// <summary>
        /// True while the link goes to the module itself (network set-up), not to the heating
        /// device behind it.
        /// </summary>
        public bool IsWifiEtherDeviceConnected
        {
            get { return _isWifiEtherDeviceConnected; }
            set { Set(ref _isWifiEtherDeviceConnected, value); }
        }

        private bool _shouldConnectToMqtt;

        public bool ShouldConnectToMqtt
        {
            get { return _shouldConnectToMqtt; }
            set { Set(ref _shouldConnectToMqtt, value); }
        }

        private bool _isSamsungModuleOnBoard;

        public bool IsSamsungModuleOnBoard
        {
            get { return _isSamsungModuleOnBoard; }
            set { Set(ref _isSamsungModuleOnBoard, value); }
        }

        private SamsungCodings _samsungCoding;

        public SamsungCodings SamsungCoding
        {
            get { return _samsungCoding; }
            set { Set(ref _samsungCoding, value); }
        }

        private Rm04Codings _rm04Coding;

        public Rm04Codings Rm04Coding
        {
            get { return _rm04Coding; }
            set { Set(ref _rm04Coding, value); }
        }

        private WifiConverterDeviceTypeHelper.WifiEtherDeviceType _wifiEtherCommunicationType;

        public WifiConverterDeviceTypeHelper.WifiEtherDeviceType WifiEtherCommunicationType
        {
            get { return _wifiEtherCommunicationType; }
            set { Set(ref _wifiEtherCommunicationType, value); }
        }

        private PreDeviceType _connectedWifiEtherDeviceType;

        public PreDeviceType ConnectedWifiEtherDeviceType
        {
            get { return _connectedWifiEtherDeviceType; }
            set { Set(ref _connectedWifiEtherDeviceType, value); }
        }

        private uint _wifiEtherFirmwareNumber;

        public uint WifiEtherFirmwareNumber
        {
            get { return _wifiEtherFirmwareNumber; }
            set { Set(ref _wifiEtherFirmwareNumber, value); }
        }

        /// <summary>
        /// Recomputed on each read. For example, Ssid "Home" gives the localized
        /// DeviceIsConnectedTo text, a space, then "Home"; a null Ssid leaves the prefix followed
        /// by a trailing space.
        /// </summary>
        [Ignore]
        public string ConnectedToText => SharedStrings.DeviceIsConnectedTo + " " + Ssid;
    }
}
