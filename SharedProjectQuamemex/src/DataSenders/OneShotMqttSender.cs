/*
 * Sends one payload to a unit over MQTT and waits for a reply that the caller's matcher accepts,
 * retrying on failure. ComunicateWithUnitWithRetries runs on the thread pool and holds a static
 * semaphore, so only one exchange runs at a time across all instances.
 * InnerCommunicateWithUnitWithRetries makes one attempt through ComunicateUsingMqtt and turns any
 * exception into an error result. DealWithResult then retries until an attempt succeeds or three
 * have failed. Each attempt opens its own TLS connection with a clean session, subscribes,
 * publishes the base64-encoded payload and waits up to five seconds.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet;
using MQTTnet.Client;
using MQTTnet.Extensions.ManagedClient;
using SharedHelpers;

namespace SharedProjectQuamemex.DataSenders
{
    public class OneShotMqttSender
    {
        /// <summary>
        /// A Semaphore, unlike a lock statement, can be held across awaits and released from
        /// whichever thread the continuation resumes on.
        /// </summary>
        private static Semaphore mqttSemaphore = new Semaphore(1, 1);

        public async Task<CommunicationResult> ComunicateWithUnitWithRetries(Func<byte[], bool> isResponseCorrect,
            byte[] dataToSend, string subscribeTopic, string publishTopic, string login, string password)
        {
            return await Task.Run(async () =>
            {
                // WaitOne blocks the pool thread until the previous exchange finishes, and
                // Task.Run keeps that block off the caller's thread.
                mqttSemaphore.WaitOne();
                try
                {
                    return await InnerCommunicateWithUnitWithRetries(dataToSend, subscribeTopic, publishTopic,
                        isResponseCorrect, login, password);
                }
                finally
                {
                    mqttSemaphore.Release();
                }
            });
        }

        private async Task<CommunicationResult> InnerCommunicateWithUnitWithRetries(byte[] payload,
            string subscribeTopic, string publishTopic, Func<byte[], bool> responseMatcFunc, string userName,
            string password, int retriesCount = 0)
        {
            try
            {
                var result = await ComunicateUsingMqtt(payload, subscribeTopic, publishTopic,
                    responseMatcFunc, userName, password);
                return await DealWithResult(result, retriesCount, payload, subscribeTopic, publishTopic,
                    responseMatcFunc, userName, password);
            }
            catch (Exception e)
            {
                // An exception is treated like any other failed attempt, with its message as the
                // error text, and is retried the same way.
                var result = new CommunicationResult(true, e.Message, null);
                return await DealWithResult(result, retriesCount, payload, subscribeTopic,
                    publishTopic, responseMatcFunc, userName, password);
            }
        }

        private async Task<CommunicationResult> DealWithResult(CommunicationResult result, int retriesCount,
            byte[] payload, string subscribeTopic, string publishTopic, Func<byte[], bool> responseMatcFunc,
            string userName, string password)
        {
            if (result.WasError)
            {
                // retriesCount starts at 0. Errors at 0 and 1 each trigger another attempt
                // immediately, with no delay, and an error at 2 is returned, so there are three
                // attempts in all and the last error is reported.
                if (retriesCount >= 2)
                {
                    return result;
                }

                return await InnerCommunicateWithUnitWithRetries(payload, subscribeTopic, publishTopic,
                    responseMatcFunc, userName, password, retriesCount + 1);
            }

            return result;
        }

        /// <summary>
        /// When WasError is false, ResponseData holds the decoded frame the matcher accepted. When
        /// it is true, ResponseData is null and ErrorMessage holds "Timeout", the matcher-null text
        /// or an exception message.
        /// </summary>
        public class CommunicationResult
        {
            public CommunicationResult(bool wasError, string errorMessage, byte[] responseData)
            {
                WasError = wasError;
                ErrorMessage = errorMessage;
                ResponseData = responseData;
            }

            public byte[] ResponseData { get; set; }

            public bool WasError { get; set; }
            public string ErrorMessage { get; set; }
        }

        private async Task<CommunicationResult> ComunicateUsingMqtt(byte[] payload,
            string subscribeTopic, string publishTopic,
            Func<byte[], bool> isResponseMatching, string userName, string password)
        {
            IMqttClient mqttClient = null;
            try
            {
                var tcs = new TaskCompletionSource<CommunicationResult>();
                var mqttFactory = new MqttFactory();
                mqttClient = mqttFactory.CreateMqttClient();
                var options = new MqttClientOptionsBuilder()
                    .WithTcpServer(Helpers.ServerConstants.MqttBrokerIpAddress, Helpers.ServerConstants.MqttBrokerPort)
                    .WithTls()
                    .WithCredentials(userName, password)
                    .WithCleanSession(true).Build();

                // The 5000 ms starts here, so it covers connecting, subscribing, publishing and
                // waiting. Whichever of timeout or match calls TrySetResult first wins, and later
                // calls are ignored.
                var timeoutCancellationToken = new CancellationTokenSource(5000);
                timeoutCancellationToken.Token.Register(() => tcs.TrySetResult(new CommunicationResult(true, "Timeout", null)));
                // The subscribe is awaited before the publish, so the reply topic is already
                // subscribed when the request goes out.
                mqttClient.Connected += async (sender, args) =>
                {
                    await mqttClient?.SubscribeAsync(subscribeTopic);

                    var message = new MqttApplicationMessageBuilder()
                        .WithTopic(publishTopic)
                        .WithPayload(EncodingHelper.Base64Encode(payload))
                        .Build();

                    await mqttClient?.PublishAsync(message);
                };

                mqttClient.ApplicationMessageReceived += (sender, args) =>
                {
                    // A null matcher ends the attempt on the first message received, as an error
                    // that DealWithResult then retries.
                    if (isResponseMatching == null)
                    {
                        tcs.TrySetResult(new CommunicationResult(true, "Response match func is null", null));
                        return;
                    }

                    // Replies that do not match are ignored and the wait goes on until a match or
                    // the timeout. The device publishes its frames as base64 text.
                    var frame = EncodingHelper.Base64Decode(EncodingHelper.FromBytesToAscii(args.ApplicationMessage.Payload, false));
                    // A frame that fails to decode, which gives null, is skipped like a
                    // non-matching reply.
                    if (frame != null && isResponseMatching(frame))
                    {
                        tcs.TrySetResult(new CommunicationResult(false, string.Empty, frame));
                    }
                };

                // If ConnectAsync throws, the finally block still runs and the exception becomes
                // an error result in InnerCommunicateWithUnitWithRetries.
                await mqttClient.ConnectAsync(options);
                return await tcs.Task;
            }
            finally
            {
                // Each attempt disconnects and disposes its client, whether it ended by a match, a
                // timeout or an exception.
                if (mqttClient != null)
                {
                    await mqttClient?.DisconnectAsync();
                    mqttClient?.Dispose();
                    mqttClient = null;
                }
            }
        }
    }
}
