// A stand-in of the outside package MQTTnet.Extensions.ManagedClient 2.8, written from its caller
// SharedProjectQuamemex/src/EventDrivenDataSenders/MqttDataSender.cs: a client that, once started, keeps itself
// connected (a new attempt after the reconnect delay), subscribes again to every topic filter after
// each (re)connect, and queues published messages until it can send them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Client;
using MQTTnet.Protocol;

namespace MQTTnet.Extensions.ManagedClient
{
    /// <summary>
    /// Unlike the 2.8 package, whose options also carry a storage for queued messages, these
    /// options hold only the reconnect delay and the client options, so nothing queued here
    /// outlives the process.
    /// </summary>
    public interface IManagedMqttClientOptions
    {
        TimeSpan AutoReconnectDelay { get; }
        IMqttClientOptions ClientOptions { get; }
    }

    public interface IManagedMqttClient : IDisposable
    {
        bool IsStarted { get; }
        bool IsConnected { get; }

        event EventHandler<MqttClientConnectedEventArgs> Connected;
        event EventHandler<MqttClientDisconnectedEventArgs> Disconnected;
        event EventHandler<MqttApplicationMessageReceivedEventArgs> ApplicationMessageReceived;

        Task StartAsync(IManagedMqttClientOptions options);
        Task StopAsync();
        Task SubscribeAsync(TopicFilter topicFilter);
        Task PublishAsync(IEnumerable<MqttApplicationMessage> applicationMessages);
    }

    public static class MqttFactoryExtensions
    {
        public static IManagedMqttClient CreateManagedMqttClient(this MqttFactory factory)
        {
            return new ManagedMqttClient((MqttClient)factory.CreateMqttClient());
        }
    }

    public class ManagedMqttClientOptionsBuilder
    {
        private readonly ManagedMqttClientOptions _options = new ManagedMqttClientOptions();

        public ManagedMqttClientOptionsBuilder WithAutoReconnectDelay(TimeSpan value)
        {
            _options.AutoReconnectDelay = value;
            return this;
        }

        public ManagedMqttClientOptionsBuilder WithClientOptions(IMqttClientOptions value)
        {
            _options.ClientOptions = value;
            return this;
        }

        public IManagedMqttClientOptions Build()
        {
            if (_options.ClientOptions == null) throw new InvalidOperationException("The ClientOptions cannot be null.");
            return _options;
        }

        private class ManagedMqttClientOptions : IManagedMqttClientOptions
        {
            public TimeSpan AutoReconnectDelay { get; set; } = TimeSpan.FromSeconds(5);
            public IMqttClientOptions ClientOptions { get; set; }
        }
    }

    public class ManagedMqttClient : IManagedMqttClient
    {
        // How often a connected client looks again for new subscriptions and messages when
        // nothing wakes it earlier.
        private static readonly TimeSpan ConnectionCheckInterval = TimeSpan.FromSeconds(1);

        private readonly MqttClient _mqttClient;
        private readonly Dictionary<string, MqttQualityOfServiceLevel> _subscriptions = new Dictionary<string, MqttQualityOfServiceLevel>();
        private readonly Dictionary<string, MqttQualityOfServiceLevel> _unsentSubscriptions = new Dictionary<string, MqttQualityOfServiceLevel>();
        private readonly List<MqttApplicationMessage> _messageQueue = new List<MqttApplicationMessage>();
        private readonly SemaphoreSlim _wakeUp = new SemaphoreSlim(0);
        private IManagedMqttClientOptions _options;
        private CancellationTokenSource _connectionCancellation;
        private Task _maintainConnectionTask;

        internal ManagedMqttClient(MqttClient mqttClient)
        {
            _mqttClient = mqttClient;
            _mqttClient.Connected += (sender, args) => Connected?.Invoke(this, args);
            _mqttClient.Disconnected += (sender, args) =>
            {
                Disconnected?.Invoke(this, args);
                _wakeUp.Release();
            };
            _mqttClient.ApplicationMessageReceived += (sender, args) => ApplicationMessageReceived?.Invoke(this, args);
        }

        public bool IsStarted => _connectionCancellation != null;
        public bool IsConnected => _mqttClient.IsConnected;

        public event EventHandler<MqttClientConnectedEventArgs> Connected;
        public event EventHandler<MqttClientDisconnectedEventArgs> Disconnected;
        public event EventHandler<MqttApplicationMessageReceivedEventArgs> ApplicationMessageReceived;

        public Task StartAsync(IManagedMqttClientOptions options)
        {
            if (_connectionCancellation != null) throw new InvalidOperationException("The managed client is already started.");
            _options = options;
            _connectionCancellation = new CancellationTokenSource();
            var token = _connectionCancellation.Token;
            _maintainConnectionTask = Task.Run(() => MaintainConnectionAsync(token));
            return Task.CompletedTask;
        }

        /// <summary>Stops reconnecting, disconnects and drops the messages not yet sent.</summary>
        public async Task StopAsync()
        {
            var cancellation = _connectionCancellation;
            if (cancellation == null) return;
            _connectionCancellation = null;
            cancellation.Cancel();
            await _maintainConnectionTask;
            cancellation.Dispose();
            lock (_messageQueue) _messageQueue.Clear();
        }

        /// <summary>Kept for the whole life of the client and sent after every (re)connect.</summary>
        public Task SubscribeAsync(TopicFilter topicFilter)
        {
            lock (_subscriptions)
            {
                _subscriptions[topicFilter.Topic] = topicFilter.QualityOfServiceLevel;
                _unsentSubscriptions[topicFilter.Topic] = topicFilter.QualityOfServiceLevel;
            }
            _wakeUp.Release();
            return Task.CompletedTask;
        }

        /// <summary>Queues the messages; they are sent in order while the client is connected.</summary>
        public Task PublishAsync(IEnumerable<MqttApplicationMessage> applicationMessages)
        {
            lock (_messageQueue) _messageQueue.AddRange(applicationMessages);
            _wakeUp.Release();
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            _connectionCancellation?.Cancel();
            _mqttClient.Dispose();
        }

        private async Task MaintainConnectionAsync(CancellationToken cancellationToken)
        {
            try
            {
                while (!cancellationToken.IsCancellationRequested)
                {
                    if (!_mqttClient.IsConnected)
                    {
                        try
                        {
                            await _mqttClient.ConnectAsync(_options.ClientOptions, cancellationToken);
                        }
                        catch (Exception) when (!cancellationToken.IsCancellationRequested)
                        {
                            await Task.Delay(_options.AutoReconnectDelay, cancellationToken);
                            continue;
                        }
                        // A new connection starts without subscriptions: all of them go again.
                        lock (_subscriptions)
                        {
                            foreach (var subscription in _subscriptions) _unsentSubscriptions[subscription.Key] = subscription.Value;
                        }
                    }

                    try
                    {
                        await SendUnsentSubscriptionsAsync();
                        await PublishQueuedMessagesAsync();
                    }
                    catch (Exception) when (!cancellationToken.IsCancellationRequested)
                    {
                        // Most likely the connection was lost; the next round reconnects.
                        await Task.Delay(_options.AutoReconnectDelay, cancellationToken);
                        continue;
                    }

                    await _wakeUp.WaitAsync(ConnectionCheckInterval, cancellationToken);
                }
            }
            catch (Exception) when (cancellationToken.IsCancellationRequested)
            {
            }
            finally
            {
                await _mqttClient.DisconnectAsync();
            }
        }

        private async Task SendUnsentSubscriptionsAsync()
        {
            List<KeyValuePair<string, MqttQualityOfServiceLevel>> toSend;
            lock (_subscriptions)
            {
                toSend = _unsentSubscriptions.ToList();
                _unsentSubscriptions.Clear();
            }
            for (int i = 0; i < toSend.Count; i++)
            {
                try
                {
                    await _mqttClient.SubscribeAsync(toSend[i].Key, toSend[i].Value);
                }
                catch (Exception)
                {
                    lock (_subscriptions)
                    {
                        foreach (var unsent in toSend.Skip(i)) _unsentSubscriptions[unsent.Key] = unsent.Value;
                    }
                    throw;
                }
            }
        }

        private async Task PublishQueuedMessagesAsync()
        {
            while (true)
            {
                MqttApplicationMessage message;
                lock (_messageQueue)
                {
                    if (_messageQueue.Count == 0) return;
                    message = _messageQueue[0];
                    _messageQueue.RemoveAt(0);
                }
                try
                {
                    await _mqttClient.PublishAsync(message);
                }
                catch (Exception)
                {
                    // As in 2.8, a message that may be lost (QoS 0) is not sent again.
                    if (message.QualityOfServiceLevel != MqttQualityOfServiceLevel.AtMostOnce)
                    {
                        lock (_messageQueue) _messageQueue.Insert(0, message);
                    }
                    throw;
                }
            }
        }
    }
}
