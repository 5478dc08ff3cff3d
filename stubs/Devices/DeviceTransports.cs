// Stand-ins of the links between the app and a device (the device's MQTT connection through the
// Wi-Fi module, its TCP server on the local network, and the USB cable); they are not those links.
// MQTT: the device logs in with its TopicsHelper login and MQTT password, listens on its "in" topic
// and answers on its "out" topic, one frame a message as base64 text; frames the device sends by
// itself go out the same way. TCP: raw frames, each reply in one write. USB: an in-process byte pipe
// (DeviceLink) that the phone stand-in hands the App through UsbDataSenderLink.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using MQTTnet;
using MQTTnet.Protocol;
using WebModels.Helpers;

namespace Devices
{
    public sealed class DeviceMqttLink : IDisposable
    {
        private readonly SimulatedDevice _device;
        private readonly IMqttClient _client = new MqttClientFactory().CreateMqttClient();
        private readonly Channel<byte[]> _received = Channel.CreateUnbounded<byte[]>();
        private readonly Channel<byte[]> _toSend = Channel.CreateUnbounded<byte[]>();
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();
        private readonly string _inTopic, _outTopic;

        private DeviceMqttLink(SimulatedDevice device)
        {
            _device = device;
            string uniqueNumber = device.UniqueNumber.ToString();
            _inTopic = TopicsHelper.GetPublishTopic(uniqueNumber, device.DeviceType);
            _outTopic = TopicsHelper.GetSubscribeTopic(uniqueNumber, device.DeviceType);
        }

        /// <summary>The device's login at the broker.</summary>
        public static string LoginOf(SimulatedDevice device) => TopicsHelper.GetMqttLogin(device.UniqueNumber.ToString(), device.DeviceType);

        /// <summary>Connects the device to the broker at host:port (plain MQTT) and starts answering.</summary>
        public static DeviceMqttLink Start(SimulatedDevice device, string host, int port)
        {
            var link = new DeviceMqttLink(device);
            link.StartAsync(host, port).GetAwaiter().GetResult();
            return link;
        }

        private async Task StartAsync(string host, int port)
        {
            // Received frames are answered in order outside the client's receive path, which must stay
            // free for the acknowledgements of the replies.
            _client.ApplicationMessageReceivedAsync += e =>
            {
                try
                {
                    _received.Writer.TryWrite(Convert.FromBase64String(Encoding.ASCII.GetString(e.ApplicationMessage.Payload)));
                }
                catch (FormatException)
                {
                    // Not a frame: ignored, as a device ignores noise.
                }
                return Task.CompletedTask;
            };
            _device.Unsolicited += frame => _toSend.Writer.TryWrite(frame);
            var options = new MqttClientOptionsBuilder()
                .WithTcpServer(host, port)
                .WithCredentials(LoginOf(_device), _device.MqttPassword)
                .WithClientId($"DEV_{(int)_device.DeviceType}_{_device.UniqueNumber}")
                .Build();
            await _client.ConnectAsync(options, _stop.Token);
            await _client.SubscribeAsync(new MqttClientSubscribeOptionsBuilder().WithTopicFilter(_inTopic, MqttQualityOfServiceLevel.AtLeastOnce).Build(), _stop.Token);
            _ = Task.Run(AnswerAsync);
            _ = Task.Run(SendAsync);
            _ = Task.Run(TickAsync);
        }

        private async Task AnswerAsync()
        {
            try
            {
                await foreach (var frame in _received.Reader.ReadAllAsync(_stop.Token))
                {
                    // A module that left the broker (new network settings, MQTT off) hears nothing.
                    if (!_device.Wifi.IsMqttConnected) continue;
                    byte[] reply = _device.Answer(frame);
                    if (reply != null) _toSend.Writer.TryWrite(reply);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        private async Task SendAsync()
        {
            try
            {
                await foreach (var frame in _toSend.Reader.ReadAllAsync(_stop.Token))
                {
                    var message = new MqttApplicationMessageBuilder()
                        .WithTopic(_outTopic)
                        .WithPayload(Convert.ToBase64String(frame))
                        .WithQualityOfServiceLevel(MqttQualityOfServiceLevel.AtLeastOnce)
                        .Build();
                    await _client.PublishAsync(message, _stop.Token);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>Moves the device's simulated state on once a second, so that what it pushes by
        /// itself (the PT32 history frames) goes out while the app is connected.</summary>
        private async Task TickAsync()
        {
            while (!_stop.IsCancellationRequested)
            {
                _device.Tick();
                try
                {
                    await Task.Delay(1000, _stop.Token);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        public void Dispose()
        {
            _stop.Cancel();
            try
            {
                _client.DisconnectAsync().Wait(2000);
            }
            catch (Exception)
            {
            }
            _client.Dispose();
        }
    }

    /// <summary>The device's TCP server (the Wi-Fi module in the local network): raw frames, a reply
    /// written at once in one piece.</summary>
    public sealed class DeviceTcpServer : IDisposable
    {
        private readonly SimulatedDevice _device;
        private readonly TcpListener _listener;
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();

        public DeviceTcpServer(SimulatedDevice device, int port = 0)
        {
            _device = device;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            device.Wifi.ListeningPort = Port;
            _ = Task.Run(AcceptAsync);
        }

        public int Port { get; }

        private async Task AcceptAsync()
        {
            while (!_stop.IsCancellationRequested)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync(_stop.Token);
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => ServeAsync(client));
            }
        }

        private async Task ServeAsync(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var header = new byte[4];
                    while (!_stop.IsCancellationRequested)
                    {
                        await stream.ReadExactlyAsync(header, _stop.Token);
                        var frame = new byte[4 + header[3] + 256 * (header[2] & 1)];
                        header.CopyTo(frame, 0);
                        await stream.ReadExactlyAsync(frame.AsMemory(4), _stop.Token);
                        int joins = _device.Wifi.Joins;
                        byte[] reply = _device.Answer(frame);
                        if (reply != null) await stream.WriteAsync(reply, _stop.Token);
                        // The module joined a network: it leaves the link it was reached on.
                        if (_device.Wifi.Joins != joins) return;
                    }
                }
                catch (Exception)
                {
                    // The app closed or dropped the connection.
                }
            }
        }

        public void Dispose()
        {
            _stop.Cancel();
            _listener.Stop();
        }
    }

    /// <summary>The USB cable: what the app writes is answered at once, and the reply bytes wait to
    /// be read, as many at a time as the app asks for.</summary>
    public sealed class DeviceLink
    {
        private readonly SimulatedDevice _device;
        private readonly Queue<byte> _pending = new Queue<byte>();
        private readonly SemaphoreSlim _arrived = new SemaphoreSlim(0);

        public DeviceLink(SimulatedDevice device)
        {
            _device = device;
        }

        public void Write(byte[] frame)
        {
            byte[] reply = _device.Answer(frame);
            if (reply == null) return;
            lock (_pending) foreach (byte b in reply) _pending.Enqueue(b);
            _arrived.Release();
        }

        /// <summary>Exactly length bytes; a TimeoutException when they are not there in time.</summary>
        public async Task<byte[]> ReadAsync(int length, int timeoutMilliseconds)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMilliseconds);
            while (true)
            {
                lock (_pending)
                {
                    if (_pending.Count >= length)
                    {
                        var data = new byte[length];
                        for (int i = 0; i < length; i++) data[i] = _pending.Dequeue();
                        return data;
                    }
                }
                var left = deadline - DateTime.UtcNow;
                if (left <= TimeSpan.Zero || !await _arrived.WaitAsync(left)) throw new TimeoutException("No reply from the device.");
            }
        }

        /// <summary>Drops reply bytes nobody read.</summary>
        public void Clear()
        {
            lock (_pending) _pending.Clear();
        }
    }
}
