/*
 * Wraps a swappable transport, such as the TCP/IP or MQTT senders, behind one send-and-receive
 * path for protocol messages. SetInnerDataSender wires the transport's connect and disconnect
 * events, and for MQTT its incoming data, to this object's handlers. SendData filters out unusable
 * messages, takes a process-wide lock and calls SendAndReceiveData. That method writes the bytes
 * and, for transports that read directly, reads a 4-byte header and the body it announces, then
 * raises OnMessageReceived. A send is tried at most three times; after that the connection is
 * dropped and an error dialog is shown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SharedHelpers;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.FileHelpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;

namespace SharedProjectQuamemex.EventDrivenDataSenders
{
    public class DataSender
    {
        /// <summary>
        /// Counts failed attempts of the current message; only SendData resets it to zero, so a
        /// direct call to SendAndReceiveData continues from the previous count.
        /// </summary>
        private int _retriesCount;
        public EventHandler<byte[]> OnMessageReceived;
        public EventHandler OnConnected;
        public EventHandler<bool> OnDisconnected;

        public IDataSender InnerDataSender { get; set; }

        public Type InnerDataSenderType => InnerDataSender?.GetType();

        /// <summary>
        /// innerDataSender must not be null. The `+=` lines combine the handlers these fields hold
        /// at this moment, because delegates are immutable, so OnMessageReceived, OnConnected and
        /// OnDisconnected must be assigned before this call. Handlers added to them later are not
        /// forwarded.
        /// </summary>
        public void SetInnerDataSender(IDataSender innerDataSender)
        {
            Logger.GetInstance().LogToFile(LogType.Info, "set inner data sender");
            InnerDataSender = innerDataSender;

            // A sender that already has a disconnect handler was wired before, for example the
            // reused TCP singleton, so it is skipped to avoid raising every event twice.
            if (InnerDataSender.OnDisconnected != null) return; // already set up 


            if (InnerDataSender is MqttDataSender)
            {
                MqttDataSender dataSender = (MqttDataSender)InnerDataSender;
                // MQTT replies arrive only through this event, so they reach OnMessageReceived
                // without the header and body reading done in SendAndReceiveData.
                dataSender.OnDataReceived += OnMessageReceived;
            }

            InnerDataSender.OnDisconnected += OnDisconnected;
            InnerDataSender.OnConnected += OnConnected;
        }

        /// <summary>
        /// Throws if SetInnerDataSender has not supplied a sender first.
        /// </summary>
        public async Task EstablishConnection(bool isConnectingToWiFiEther)
        {
            await InnerDataSender.EstablishConnectionAsync(isConnectingToWiFiEther);
        }

        public async Task DisconnectConnection()
        {
            if (InnerDataSender != null)
                await InnerDataSender.DisconnectAsync(false);
        }

        /// <summary>
        /// Static with a count of 1, so it is shared by every DataSender instance and lets only one
        /// send-and-read exchange run at a time in the process.
        /// </summary>
        private static readonly Semaphore ReadWriteSemaphore = new Semaphore(1, 1);
        public async Task SendData(MessageBase message, bool shouldAddPaddingIfUSB64)
        {
            // Each of these guards returns silently, so the caller cannot tell a skipped message
            // from a sent one.
            if (message == null || !message.CanBeUsed) return;
            if (!ComProtocolConfig.Instance.IsAnyDeviceConnected) return;
            if (InnerDataSender == null) return;

            /// mqtt broker needs 200ms minimal between requests
            if (InnerDataSender is MqttDataSender) await Task.Delay(200);

            //wait for other task to finish writing and reading
            await Task.Run(async () =>
           {
               try
               {
                   ReadWriteSemaphore.WaitOne();
                   MessagesResponsesManager.GetInstance().SendingMessageToDevice(message);
                   // Checked again while holding the lock, because a device may have disconnected
                   // while this call waited for another exchange.
                   if (!ComProtocolConfig.Instance.IsAnyDeviceConnected) return;

                   _retriesCount = 0;
                   await SendAndReceiveData(message, shouldAddPaddingIfUSB64);
               }
               catch (Exception exception)
               {
                   // Reached only when SendAndReceiveData rethrows after its third failed attempt.
                   // The exception is not passed on, so the task returned by SendData still
                   // completes normally.
                   Logger.GetInstance().LogToFile(LogType.Error, "send message error " + exception.Message);
                   await DisconnectConnection();
                   DialogsManager.MyHideLoading();
                   DialogsManager.ShowError(SharedStrings.SendMessageFailed);
               }
               finally
               {
                   ReadWriteSemaphore.Release();
               }
           });
        }


        /// <summary>
        /// Reads a reply as a 4-byte header followed by a body whose length comes from the header.
        /// Messages of unknown length are instead read one byte at a time until a read fails.
        /// </summary>
        public async Task SendAndReceiveData(MessageBase message, bool shouldAddPaddingIfUSB64)
        {
            try
            {
                byte[] data = message.GetDataToBeSendWithIdentificationIfActivated();
                // On USB, a payload that is an exact multiple of 64 bytes gets one 0xFF byte
                // appended when the caller asks for it, so 128 bytes become 129. A 0-byte payload
                // also matches, since 0 % 64 is 0.
                data = ComProtocolConfig.Instance.IsUsbConnected && (data.Length % 64 == 0) && shouldAddPaddingIfUSB64 ? ArrayHelper.Concat(data, new byte[] { 0xFF }) : data;
                if (InnerDataSender == null) return;
                await InnerDataSender.SendData(data, 5000);

                // Messages flagged as having no response end here, after only the write.
                if (message is IMessageWithoutResponse msgWithoutResponse && msgWithoutResponse.IsWithoutResponse) return;

                // Senders that cannot be read directly, such as MQTT, stop here; their reply
                // arrives through the event wired in SetInnerDataSender.
                if (!(InnerDataSender is IDataSenderReadingDataDirectly reader)) return;

                // Messages that declare their own timeout use it; all others wait up to 15000 ms
                // for the header.
                int responseTimeOut = message is IMessageWithLongResponseTime msgWithLongRespTimeout ? msgWithLongRespTimeout.ResponseTimeout : 15000;
                if (message is GetProgramMessage && InnerDataSender is EventDrivenTcpIpDataSender)
                    await Task.Delay(200);
                else
                    await Task.Delay(100);

                byte[] receivedData = await reader.ReadDataAsync(4, responseTimeOut, false);
                byte[] toSend = receivedData;

                // If the reader returned fewer than four bytes, only the missing part is read and
                // appended, so the header indexes below are in range.
                if (toSend.Length < 4) //response time was too short..
                {
                    byte[] previousData = toSend;
                    receivedData = await reader.ReadDataAsync(4 - toSend.Length, responseTimeOut, false);
                    toSend = ArrayHelper.Concat(previousData, receivedData);
                }

                if (message is IMessageWithUnknownResponseLength)
                {
                    try
                    {
                        while (true)
                        {
                            byte[] previous = toSend;
                            // Each byte gets 1500 ms and isCancelExpected true. On TCP the timeout
                            // reconnects and throws, the empty catch ends the loop, and whatever
                            // bytes have arrived so far become the reply.
                            receivedData = await reader.ReadDataAsync(1, 1500, true);
                            toSend = ArrayHelper.Concat(previous, receivedData);
                        }
                    }
                    catch { }
                }
                else
                {
                    // Byte 3 holds the low 8 bits of the body length, and bit 0 of byte 2 adds
                    // 256. For example, byte 2 = 0x01 and byte 3 = 0x10 give 16 + 256 = 272 more
                    // bytes.
                    int responseLength = toSend[3];

                    if (BitHelper.IsBitSetToTrue(0, toSend[2]))
                        responseLength += 256;

                    if (responseLength != 0)
                    {
                        byte[] existingData = toSend;
                        receivedData = await reader.ReadDataAsync(responseLength, 5000, false);
                        toSend = ArrayHelper.Concat(existingData, receivedData);
                    }
                }

                // Handlers receive the header and body together in one array.
                OnMessageReceived?.Invoke(this, toSend);
            }
            catch (Exception exception)
            {
                Logger.GetInstance().LogToFile(LogType.Error, "message send error " + exception.Message);
                _retriesCount++;
                // The first two failures resend the whole message, writing again. The third
                // failure (count 3) rethrows, so a message is sent at most three times.
                if (_retriesCount < 3)
                {
                    await SendAndReceiveData(message, shouldAddPaddingIfUSB64);
                }
                else
                {
                    throw;
                }
            }
        }
    }
}
