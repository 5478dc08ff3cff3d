// The start of the device and broker stand-ins for a run of the phone stand-in or a test: a broker
// on a free (or given) port and devices from JSON files (pt32.json, pt41.json beside this file and
// in the output folder), each answering over MQTT, TCP and an in-process USB link.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WebModels.Enums;

namespace Devices
{
    public sealed class DeviceStandIns : IDisposable
    {
        private readonly List<IDisposable> _running = new List<IDisposable>();
        private readonly List<RunningDevice> _devices = new List<RunningDevice>();

        private DeviceStandIns(MqttBroker broker)
        {
            Broker = broker;
        }

        public MqttBroker Broker { get; }
        /// <summary>For ServerConstants.MqttBrokerHost and MqttBrokerIpAddress.</summary>
        public string MqttHost => Broker.Host;
        /// <summary>For ServerConstants.MqttBrokerPort.</summary>
        public int MqttPort => Broker.Port;
        public IReadOnlyList<RunningDevice> Devices => _devices;

        /// <summary>pt32 or pt41: the path of that JSON file in the output folder.</summary>
        public static string DeviceFile(string name)
        {
            return Path.Combine(AppContext.BaseDirectory, name + ".json");
        }

        /// <summary>Starts the broker on a free port and one device from each JSON file.</summary>
        public static DeviceStandIns Start(params string[] deviceJsonPaths)
        {
            var standIns = new DeviceStandIns(MqttBroker.Start(0));
            try
            {
                foreach (var path in deviceJsonPaths) standIns.AddDevice(path);
            }
            catch
            {
                standIns.Stop();
                throw;
            }
            return standIns;
        }

        /// <summary>A further device: its MQTT login goes to the broker, it connects, and its TCP
        /// server listens on a free port.</summary>
        private void AddDevice(string jsonPath)
        {
            var device = SimulatedDevice.Load(jsonPath);
            var running = new RunningDevice(device);
            Broker.AddAccount(DeviceMqttLink.LoginOf(device), device.MqttPassword);
            var mqtt = DeviceMqttLink.Start(device, Broker.Host, Broker.PlainPort);
            _running.Add(mqtt);
            var tcp = new DeviceTcpServer(device, 0);
            _running.Add(tcp);
            running.TcpPort = tcp.Port;
            _devices.Add(running);
        }

        public void Stop()
        {
            foreach (var item in _running.AsEnumerable().Reverse()) item.Dispose();
            _running.Clear();
            Broker.Stop();
        }

        public void Dispose() => Stop();
    }

    /// <summary>What the app needs to reach a started device.</summary>
    public sealed class RunningDevice
    {
        internal RunningDevice(SimulatedDevice device)
        {
            Device = device;
            UsbLink = new DeviceLink(device);
        }

        public SimulatedDevice Device { get; }
        public string TcpHost => "127.0.0.1";
        public int TcpPort { get; internal set; }
        /// <summary>The USB cable; UsbDataSenderLink makes it the App's IUsbDataSender.</summary>
        public DeviceLink UsbLink { get; }
    }
}
