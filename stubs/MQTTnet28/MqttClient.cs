// A stand-in of the outside package MQTTnet 2.8 (client API), written from the callers in SharedProjectQuamemex and
// Pt32WifiMqtt: the client with C# events and a byte[] payload, handing each call on to an MQTTnet 5
// client.
extern alias v5;
using System;
using System.Buffers;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Protocol;
using M5 = v5::MQTTnet;

namespace MQTTnet.Client
{
    /// <summary>
    /// Unlike 2.8's IMqttClient, this interface declares no Disconnected event; only the MqttClient
    /// class raises it, so code that holds just the interface cannot listen for disconnections.
    /// </summary>
    public interface IMqttClient : IDisposable
    {
        bool IsConnected { get; }

        event EventHandler<MqttClientConnectedEventArgs> Connected;
        event EventHandler<MqttApplicationMessageReceivedEventArgs> ApplicationMessageReceived;

        Task ConnectAsync(IMqttClientOptions options);
        Task DisconnectAsync();
        Task SubscribeAsync(string topic);
        Task PublishAsync(MqttApplicationMessage applicationMessage);
    }

    public class MqttClientConnectedEventArgs : EventArgs
    {
        public MqttClientConnectedEventArgs(bool isSessionPresent)
        {
            IsSessionPresent = isSessionPresent;
        }

        public bool IsSessionPresent { get; }
    }

    public class MqttClientDisconnectedEventArgs : EventArgs
    {
        public MqttClientDisconnectedEventArgs(bool clientWasConnected, Exception exception)
        {
            ClientWasConnected = clientWasConnected;
            Exception = exception;
        }

        public bool ClientWasConnected { get; }
        public Exception Exception { get; }
    }

    public class MqttClient : IMqttClient
    {
        private readonly M5.IMqttClient _client;

        internal MqttClient(M5.IMqttClient client)
        {
            _client = client;
            // The events are raised as 2.8 raised them: synchronously, from the client's own
            // connect and receive paths (a failed connect is reported as a disconnection too).
            _client.ConnectedAsync += e =>
            {
                Connected?.Invoke(this, new MqttClientConnectedEventArgs(e.ConnectResult.IsSessionPresent));
                return Task.CompletedTask;
            };
            _client.DisconnectedAsync += e =>
            {
                Disconnected?.Invoke(this, new MqttClientDisconnectedEventArgs(e.ClientWasConnected, e.Exception));
                return Task.CompletedTask;
            };
            _client.ApplicationMessageReceivedAsync += e =>
            {
                var message = new MqttApplicationMessage
                {
                    Topic = e.ApplicationMessage.Topic,
                    Payload = e.ApplicationMessage.Payload.ToArray(),
                    QualityOfServiceLevel = (MqttQualityOfServiceLevel)e.ApplicationMessage.QualityOfServiceLevel
                };
                ApplicationMessageReceived?.Invoke(this, new MqttApplicationMessageReceivedEventArgs(message));
                return Task.CompletedTask;
            };
        }

        public bool IsConnected => _client.IsConnected;

        public event EventHandler<MqttClientConnectedEventArgs> Connected;
        public event EventHandler<MqttClientDisconnectedEventArgs> Disconnected;
        public event EventHandler<MqttApplicationMessageReceivedEventArgs> ApplicationMessageReceived;

        public Task ConnectAsync(IMqttClientOptions options)
        {
            return ConnectAsync(options, CancellationToken.None);
        }

        internal async Task ConnectAsync(IMqttClientOptions options, CancellationToken cancellationToken)
        {
            // Only options made by this stub's MqttClientOptionsBuilder can be cast here; any
            // other IMqttClientOptions implementation throws InvalidCastException, whereas 2.8
            // connected with any implementation of the interface.
            var result = await _client.ConnectAsync(((MqttClientOptions)options).ToMqtt5Options(), cancellationToken);
            // 2.8 threw when the server refused the connection; MQTTnet 5 returns the refusal.
            if (result.ResultCode != M5.MqttClientConnectResultCode.Success)
                throw new M5.Adapter.MqttConnectingFailedException($"Connecting with the MQTT server failed ({result.ResultCode}).", null);
        }

        /// <summary>As in 2.8, disconnecting a client that is not connected does nothing.</summary>
        public async Task DisconnectAsync()
        {
            await M5.MqttClientExtensions.TryDisconnectAsync(_client, M5.MqttClientDisconnectOptionsReason.NormalDisconnection, null);
        }

        public Task SubscribeAsync(string topic)
        {
            return SubscribeAsync(topic, MqttQualityOfServiceLevel.AtMostOnce);
        }

        /// <summary>
        /// Unlike 2.8, whose subscribe calls return the subscription results, this one returns a
        /// plain Task, and the result from MQTTnet 5 is discarded.
        /// </summary>
        internal async Task SubscribeAsync(string topic, MqttQualityOfServiceLevel qualityOfServiceLevel)
        {
            var options = new M5.MqttClientSubscribeOptionsBuilder()
                .WithTopicFilter(topic, (v5::MQTTnet.Protocol.MqttQualityOfServiceLevel)qualityOfServiceLevel)
                .Build();
            await _client.SubscribeAsync(options, CancellationToken.None);
        }

        public async Task PublishAsync(MqttApplicationMessage applicationMessage)
        {
            var message = new M5.MqttApplicationMessageBuilder()
                .WithTopic(applicationMessage.Topic)
                .WithPayload(applicationMessage.Payload)
                .WithQualityOfServiceLevel((v5::MQTTnet.Protocol.MqttQualityOfServiceLevel)applicationMessage.QualityOfServiceLevel)
                .Build();
            await _client.PublishAsync(message, CancellationToken.None);
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
