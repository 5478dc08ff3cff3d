/*
 * Carries device messages over an MQTT broker through a managed client that reconnects by itself.
 * Payloads are Base64 text: SendData encodes outgoing bytes and publishes them to one topic, and
 * the receive handler decodes messages from a subscribed topic and raises OnDataReceived. The
 * client is created lazily by EstablishConnectionAsync, with its subscription registered before it
 * starts. DisconnectAsync stops and disposes it, so the next connect builds a new client and
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using MQTTnet;
using MQTTnet.Client;
using MQTTnet.Extensions.ManagedClient;
using MQTTnet.Protocol;
using SharedHelpers;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.Pages;
using WebModels.Helpers;

namespace SharedProjectQuamemex.EventDrivenDataSenders
{
    public class MqttDataSender : IDataSender
    {
        private IManagedMqttClient _mqttClient;
        private IManagedMqttClientOptions _managedOptions;

        private string _subscribeToTopic;
        private string _publishToTopic;

        /// <summary>
        /// Read once, when the type is first used, so the Xamarin application object must already
        /// exist by then.
        /// </summary>
        private static AppBase currentApp = (AppBase)Xamarin.Forms.Application.Current;

        private static readonly string clientIdChars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRTUVWXYZ1234567890";
        static Random r = new Random();

        /// <summary>
        /// Builds an id of "APP_" followed by 18 characters picked at random from clientIdChars, 22
        /// characters in all. This gives each connection its own client id.
        /// </summary>
        public static string GetMqttClientId()
        {
            string toReturn = "APP_";
            for (int i = 0; i < 18; i++)
            {
                int j = (int)(System.Math.Floor(r.NextDouble() * (clientIdChars.Length - 1)));
                toReturn += clientIdChars[j];
            }
            return toReturn;
        }


        private static MqttDataSender _instance;

        /// <summary>
        /// Despite its name, it builds a new sender on every call and replaces the stored one.
        /// Login, password and both topics come from the currently selected device.
        /// </summary>
        public static MqttDataSender GetInstance()
        {
            _instance = new MqttDataSender(TopicsHelper.GetMqttLogin(currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.UniqueIdentifier.ToString(), currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceType), currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.MqttPass, TopicsHelper.GetSubscribeTopic(currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.UniqueIdentifier.ToString(), currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceType), TopicsHelper.GetPublishTopic(currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.UniqueIdentifier.ToString(), currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceType));
            return _instance;
        }

        public MqttDataSender(string login, string password, string subscribeToTopic, string publishToTopic)
        {
            // Uses TLS 1.2 on the broker port (8883 by default). The server certificate is accepted only when validation
            // reports no policy errors.
            IMqttClientOptions clientOptions = new MqttClientOptionsBuilder()
                .WithTcpServer(ServerConstants.MqttBrokerHost, ServerConstants.MqttBrokerPort)
                .WithClientId(GetMqttClientId())
                .WithCredentials(login, password)
                .WithTls(new MqttClientOptionsBuilderTlsParameters()
                {
                    UseTls = true,
                    SslProtocol = SslProtocols.Tls12,
                    CertificateValidationCallback = (X509Certificate certificate, X509Chain chain,
                                          System.Net.Security.SslPolicyErrors arg3, IMqttClientOptions arg4) => arg3 == System.Net.Security.SslPolicyErrors.None
                })
                .Build();

            // With these options, the managed client retries a lost broker connection after 1
            // second.
            var managedOptions = new ManagedMqttClientOptionsBuilder()
                .WithAutoReconnectDelay(TimeSpan.FromSeconds(1))
                .WithClientOptions(clientOptions)
                .Build();

            // The topics are checked only after the options are built; an empty topic throws an
            // ArgumentException whose message is the parameter name.
            if (string.IsNullOrEmpty(publishToTopic)) throw new ArgumentException(nameof(publishToTopic));
            if (string.IsNullOrEmpty(subscribeToTopic)) throw new ArgumentException(nameof(subscribeToTopic));

            _publishToTopic = publishToTopic;
            _subscribeToTopic = subscribeToTopic;

            if (managedOptions != null)
                _managedOptions = managedOptions;
            else
                throw new ArgumentNullException(nameof(managedOptions));
        }

        private async Task CreateMqttClient()
        {
            _mqttClient = new MqttFactory().CreateManagedMqttClient();

            // The subscription is made on the new client before StartAsync, with at-least-once QoS
            // for incoming messages.
            await _mqttClient.SubscribeAsync(new TopicFilterBuilder().WithTopic(_subscribeToTopic).WithAtLeastOnceQoS().Build());


            _mqttClient.Connected += (sender, args) =>
            {
                // Lets a Connected event that arrives after DestroyMqttDataSender be ignored.
                if (_mqttClient == null) return;

                OnConnected?.Invoke(this, args);
            };

            _mqttClient.Disconnected += (sender, args) =>
            {
                // Passes the library's sender rather than this object, and always with
                // isRestarting false.
                OnDisconnected?.Invoke(sender, false);
            };

            _mqttClient.ApplicationMessageReceived += (sender, args) =>
            {
                // Reverses SendData: the payload bytes are read as ASCII text, and that text is
                // Base64-decoded back to the device bytes.
                byte[] data =
                EncodingHelper.Base64Decode(EncodingHelper.FromBytesToAscii(args.ApplicationMessage.Payload, false));
                OnDataReceived?.Invoke(this, data);
            };
        }

        /// <summary>
        /// Both methods do nothing when there is no client or it is already in the requested state.
        /// </summary>
        public async Task StopMqttSender()
        {
            if (_mqttClient != null && _mqttClient.IsStarted)
                await _mqttClient.StopAsync();
        }

        public async Task StartMqttSender()
        {
            if (_mqttClient != null && _managedOptions != null && !_mqttClient.IsStarted)
                await _mqttClient.StartAsync(_managedOptions);
        }

        public void DestroyMqttDataSender()
        {
            _mqttClient?.Dispose();
            _mqttClient = null;
        }

        public EventHandler OnConnected { get; set; }
        public EventHandler<bool> OnDisconnected { get; set; }
        public EventHandler<byte[]> OnDataReceived { get; set; }

        public async Task DisconnectAsync(bool isRestarting)
        {
            // With no client, it still marks every device as disconnected and raises
            // OnDisconnected, so listeners see a disconnect either way.
            if (_mqttClient == null)
            {
                ComProtocolConfig.Instance.IsAnyDeviceConnected = false;
                OnDisconnected?.Invoke(this, false);
                return;
            }
            // OnDisconnected is raised here only for a client that is already not connected,
            // before it is stopped and disposed.
            if (!_mqttClient.IsConnected) OnDisconnected?.Invoke(this, false);

            await _mqttClient.StopAsync();
            DestroyMqttDataSender();
        }

        public async Task EstablishConnectionAsync(bool isConnectingToWiFiEther)
        {
            // A client exists only after this call, so the first connect also creates the client
            // and its subscription.
            if (_mqttClient == null) await CreateMqttClient();
            await _mqttClient.StartAsync(_managedOptions);
        }

        public async Task SendData(byte[] data, int maxTime)
        {
            var message = new MqttApplicationMessageBuilder()
                .WithTopic(_publishToTopic)
                .WithAtMostOnceQoS()
                .WithPayload(EncodingHelper.Base64Encode(data))
                .Build();

            // Returns without publishing if there is no client. The message is built first, so the
            // encoding is done even then.
            if (_mqttClient == null) return;
            // The managed client queues the message and delivers it at most once.
            await _mqttClient.PublishAsync(new List<MqttApplicationMessage>() { message });
        }

        public InnerDataSenderType SenderType => InnerDataSenderType.Mqtt;
    }
}
