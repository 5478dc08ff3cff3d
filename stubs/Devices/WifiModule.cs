// A stand-in of the Wi-Fi/Ethernet module on the device's board, as the requests of
// SharedProjectQuamemex/src/WifiEtherNewProtocolStd see it; it is not that module. Its settings are plain registers
// (0x37 xx writes, 0xB7 xx reads); joining a network, the MQTT state, the scan and the status bytes
// are computed from those settings and from the networks in reach (the device's JSON file). A
// network hands out this machine's loopback address, so the app's TCP link reaches the stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Devices
{
    public class WifiModule : DevicePart
    {
        // Communication types (B7 78): 1 Wi-Fi, 2 Ethernet, 3 access point.
        private const byte Wifi = 1, Ethernet = 2, AccessPoint = 3;
        // Status replies of the 0x38 group.
        private const byte TestWifiNotConnected = 0xAA, WifiFailed = 0xA6, EthernetFailed = 0xA8, MqttFailed = 0xAF, NoIpAddress = 0xB1, MqttOff = 0xB4;

        public WifiModule(SimulatedDevice device) : base(device)
        {
            Join(withMqtt: true);
        }

        public bool IsConnected { get; private set; }
        public bool IsMqttConnected { get; private set; }
        public bool IsAccessPoint { get; private set; }
        /// <summary>Counts the networks joined: a join leaves the link the module was reached on.</summary>
        public int Joins { get; private set; }
        /// <summary>The TCP port the device really listens on, reported until one is written.</summary>
        public int ListeningPort { get; set; }

        private byte CommunicationType => IsAccessPoint ? AccessPoint : Device.Get(0xB778, 0, Wifi);

        public override byte[] Answer(byte t1, byte t2, byte[] payload)
        {
            switch (t1 << 8 | t2)
            {
                case 0x001C: return SimulatedDevice.Frame(0x80, 0x1C, StateBytes());
                case 0x35EA: return SimulatedDevice.Frame(0xB5, 0xEA, StateBytes());
                case 0xB5EF: // firmware major, minor, the device type of the board
                    return SimulatedDevice.Frame(0xB5, 0xEF, new byte[] { Device.Firmware[0], Device.Firmware[1], (byte)Device.DeviceType, 0, 0, 0 });
                case 0x3714 when !IsConnected: // the test needs a network: only the info status
                    return SimulatedDevice.Status(TestWifiNotConnected, t1, t2);
                case 0x3716: return SimulatedDevice.Frame(0xB7, 0x16, Encoding.ASCII.GetBytes(IsConnected ? string.Join(",", Address()) : string.Empty));
                case 0x3718: return SimulatedDevice.Frame(0xB7, 0x18, Scan());
                case 0x3722: return SimulatedDevice.Frame(0xB7, 0x22, Device.Initial.Wifi.Mac.Split(':').Select(x => Convert.ToByte(x, 16)).ToArray());
                case 0xB788: return SimulatedDevice.Frame(0xB7, 0x88, Encoding.ASCII.GetBytes($"{(int)Device.DeviceType}_{Device.UniqueNumber}"));
                case 0xB789: return SimulatedDevice.Frame(0xB7, 0x89, SimulatedDevice.Ascii(Device.MqttPassword, 8));
                case 0xB77F when !Device.Registers.ContainsKey(0xB77F) && ListeningPort > 0:
                    return SimulatedDevice.Frame(0xB7, 0x7F, new[] { (byte)(ListeningPort >> 8), (byte)ListeningPort });
                case 0x3721: // join with the stored settings, answered with the state and a result code
                    byte result = Join(withMqtt: true);
                    byte code = result switch { 0 => 0, WifiFailed => 2, EthernetFailed => 1, NoIpAddress => 4, _ => 6 };
                    return SimulatedDevice.Frame(0xB7, 0x21, new[] { StateBytes()[0], CommunicationType, code });
                case 0x3719 when payload.Length > 0 && payload[0] == 4: // start the access point
                    IsAccessPoint = true;
                    IsConnected = IsMqttConnected = false;
                    return SimulatedDevice.Ok(t1, t2);
                case 0x3719: return Result(Join(withMqtt: true), t1, t2);
                case 0x371E: return Result(Join(withMqtt: false), t1, t2);
                case 0x3717:
                    if (!Device.Initial.Wifi.HasEthernet) return SimulatedDevice.Status(EthernetFailed, t1, t2);
                    Device.Write(0xB778, new[] { Ethernet });
                    return Result(Join(withMqtt: true), t1, t2);
                case 0x371D:
                    if (!IsConnected || Device.Get(0xB784) != 1 || Device.Get(0xB785) == 0) return SimulatedDevice.Status(MqttFailed, t1, t2);
                    IsMqttConnected = true;
                    return SimulatedDevice.Ok(t1, t2);
                case 0x371F:
                    if (!IsMqttConnected) return SimulatedDevice.Status(MqttOff, t1, t2);
                    IsMqttConnected = false;
                    return SimulatedDevice.Ok(t1, t2);
                case 0x3715: // the module's factory reset: its settings as at start, access point on
                    foreach (var key in Device.Registers.Keys.Where(x => (x >> 8) == 0xB7).ToList()) Device.Registers.Remove(key);
                    foreach (var register in Device.Initial.Registers.Where(x => x.Key.StartsWith("B7", StringComparison.OrdinalIgnoreCase)))
                        Device.SetComputed(SimulatedDevice.ParseKey(register.Key), Convert.FromHexString(register.Value.Replace(" ", "")));
                    IsAccessPoint = true;
                    IsConnected = IsMqttConnected = false;
                    return SimulatedDevice.Ok(t1, t2);
                case 0x371A: // transparent mode, web server set-up, end of the constants
                case 0x371B:
                case 0x37A9:
                    return SimulatedDevice.Ok(t1, t2);
            }
            return null;
        }

        /// <summary>[b3 joined a network or the access point is up, b6 connected to MQTT], communication type, 0.</summary>
        private byte[] StateBytes()
        {
            return new[] { (byte)((IsConnected || IsAccessPoint ? 0x08 : 0) | (IsMqttConnected ? 0x40 : 0)), CommunicationType, (byte)0 };
        }

        private static byte[] Result(byte status, byte t1, byte t2)
        {
            return status == 0 ? SimulatedDevice.Ok(t1, t2) : SimulatedDevice.Status(status, t1, t2);
        }

        /// <summary>Joins the network of the stored SSID and password (or the cable), or with the type
        /// access point starts that; 0 or the status code of what failed.</summary>
        private byte Join(bool withMqtt)
        {
            IsConnected = IsMqttConnected = false;
            if (Device.Get(0xB778, 0, Wifi) == AccessPoint)
            {
                IsAccessPoint = true;
                return 0;
            }
            if (Device.Get(0xB778, 0, Wifi) == Ethernet)
            {
                if (!Device.Initial.Wifi.HasEthernet) return EthernetFailed;
            }
            else
            {
                string ssid = Device.Registers.TryGetValue(0xB781, out var s) ? Encoding.UTF8.GetString(s).TrimEnd('\0') : null;
                string password = Device.Registers.TryGetValue(0xB782, out var p) ? Encoding.ASCII.GetString(p) : null;
                if (!Device.Initial.Wifi.Networks.Any(x => x.Ssid == ssid && (x.Password ?? "") == (password ?? ""))) return WifiFailed;
            }
            if (Device.Get(0xB77E) != 1 && Device.Get(0xB77A) == 0) return NoIpAddress;
            IsAccessPoint = false;
            IsConnected = true;
            Joins++;
            if (!withMqtt || Device.Get(0xB784) != 1) return 0;
            if (Device.Get(0xB785) == 0) return MqttFailed;
            IsMqttConnected = true;
            return 0;
        }

        /// <summary>IP, mask, gateway, DNS: with DHCP the network's lease (this machine), else the
        /// static settings.</summary>
        private IEnumerable<string> Address()
        {
            if (Device.Get(0xB77E) == 1) return new[] { "127.0.0.1", "255.0.0.0", "127.0.0.1", "127.0.0.1" };
            return new ushort[] { 0xB77A, 0xB77B, 0xB77C, 0xB77D }
                .Select(key => Device.Registers.TryGetValue(key, out var value) && value.Length == 4 ? string.Join(".", value) : "0.0.0.0");
        }

        /// <summary>Samsung layout, 39 bytes a network: SSID [0..31] (0xFF after the name), coding mask as two hex digits
        /// [33..34], signal 0..5 as an ASCII digit [36]. The signal wanders by one step with time.</summary>
        private byte[] Scan()
        {
            var result = new List<byte>();
            int wander = (int)(Device.Now.Ticks / TimeSpan.TicksPerMinute % 3) - 1;
            foreach (var network in Device.Initial.Wifi.Networks)
            {
                var record = new byte[39];
                // The SSID field is padded with 0xFF, where the app's parser cuts the name.
                for (int i = 0; i < 32; i++) record[i] = 0xFF;
                Encoding.UTF8.GetBytes(network.Ssid).Take(32).ToArray().CopyTo(record, 0);
                record[32] = record[35] = (byte)',';
                Encoding.ASCII.GetBytes((network.Coding ?? "00").PadLeft(2, '0')).CopyTo(record, 33);
                record[36] = (byte)('0' + Math.Max(0, Math.Min(5, network.Signal + wander)));
                result.AddRange(record);
            }
            return result.ToArray();
        }
    }
}
