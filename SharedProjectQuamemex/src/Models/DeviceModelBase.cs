using Newtonsoft.Json;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.QuamemexModels;
using SQLite;
using WebModels.Enums;

namespace SharedProjectQuamemex.Models
{
    /// <summary>
    /// A device as the server and the app exchange it. The unique number and the MQTT password
    /// come from the device; DeviceId and AdminId come from the server.
    /// </summary>
    public class DeviceModelBase : PropertyChangedBase, IModelWithName
    {
        private int _deviceId;

        public int DeviceId
        {
            get => _deviceId;
            set => Set(ref _deviceId, value);
        }

        private int _adminId;

        public int AdminId
        {
            get => _adminId;
            set => Set(ref _adminId, value);
        }

        private string _name;

        public string Name
        {
            get => _name;
            set => Set(ref _name, value);
        }

        private int _uniqueIdentifier;

        public int UniqueIdentifier
        {
            get => _uniqueIdentifier;
            set => Set(ref _uniqueIdentifier, value);
        }

        private DeviceType _deviceType;

        public DeviceType DeviceType
        {
            get => _deviceType;
            set
            {
                Set(ref _deviceType, value);
                RaisePropertyChanged(nameof(IsSignalPt32ImageVisible));
            }
        }

        private string _mqttPass;

        public string MqttPass
        {
            get => _mqttPass;
            set => Set(ref _mqttPass, value);
        }

        private uint _firmwareVersion;

        public uint FirmwareVersion
        {
            get => _firmwareVersion;
            set
            {
                Set(ref _firmwareVersion, value);
                RaisePropertyChanged(nameof(FirmwareVersionString));
            }
        }

        [Ignore]
        public string FirmwareVersionString => FirmwareVersionHelper.GetFirmwareStringFromUint(FirmwareVersion);

        private string _firmwareVersionStringFromDevice;

        public string FirmwareVersionStringFromDevice
        {
            get => _firmwareVersionStringFromDevice;
            set => Set(ref _firmwareVersionStringFromDevice, value);
        }

        private double _latitude;

        public double Latitude
        {
            get => _latitude;
            set => Set(ref _latitude, value);
        }

        private double _longitude;

        public double Longitude
        {
            get => _longitude;
            set => Set(ref _longitude, value);
        }

        private double _radius;

        /// <summary>
        /// Geofence radius in km.
        /// </summary>
        public double Radius
        {
            get => _radius;
            set => Set(ref _radius, value);
        }

        private bool _isUsingGeofence;

        public bool IsUsingGeofence
        {
            get => _isUsingGeofence;
            set => Set(ref _isUsingGeofence, value);
        }

        private string _ipAddress;

        public string IpAddress
        {
            get => _ipAddress;
            set => Set(ref _ipAddress, value);
        }

        private uint _portNumber;

        public uint PortNumber
        {
            get => _portNumber;
            set => Set(ref _portNumber, value);
        }

        private string _macAddress;

        /// <summary>
        /// Read from the Wi-Fi module; not sent to the server.
        /// </summary>
        [JsonIgnore]
        public string MacAddress
        {
            get => _macAddress;
            set => Set(ref _macAddress, value);
        }

        private bool _wasFirstTransferDone;

        /// <summary>
        /// After a first full transfer, differing counters load the data from the device instead
        /// of sending the app's.
        /// </summary>
        [JsonIgnore]
        public bool WasFirstTransferDone
        {
            get => _wasFirstTransferDone;
            set => Set(ref _wasFirstTransferDone, value);
        }

        /// <summary>
        /// Only the Wi-Fi PT32 reports its radio signal.
        /// </summary>
        [Ignore]
        [JsonIgnore]
        public bool IsSignalPt32ImageVisible => DeviceType == DeviceType.Pt32_Wifi;

        /// <summary>
        /// Copies the exchanged values through the target's setters. DeviceId is copied only when
        /// shouldCopyIdFromServer is true.
        /// </summary>
        public void CopyTo(DeviceModelBase another, bool shouldCopyIdFromServer)
        {
            if (shouldCopyIdFromServer)
            {
                another.DeviceId = DeviceId;
            }

            another.AdminId = AdminId;
            another.Name = Name;
            another.UniqueIdentifier = UniqueIdentifier;
            another.DeviceType = DeviceType;
            another.MqttPass = MqttPass;
            another.FirmwareVersion = FirmwareVersion;
            another.FirmwareVersionStringFromDevice = FirmwareVersionStringFromDevice;
            another.Latitude = Latitude;
            another.Longitude = Longitude;
            another.Radius = Radius;
            another.IsUsingGeofence = IsUsingGeofence;
            another.IpAddress = IpAddress;
            another.PortNumber = PortNumber;
        }
    }
}
