/*
 * Talks to a device over a single TCP connection held by a process-wide singleton. It exposes
 * connect, disconnect, timed write and timed exact-length read. A read or write that times out
 * shuts the socket down, raises OnDisconnected and reconnects before throwing, so the next
 * exchange starts on a fresh connection. Reads and writes also reopen a dropped connection on
 * their own, without raising OnConnected.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.FileHelpers;
using SharedProjectQuamemex.LocalizationManager;

namespace SharedProjectQuamemex.EventDrivenDataSenders
{
    public class EventDrivenTcpIpDataSender : IDataSenderReadingDataDirectly
    {
        private IPAddress _ipAddress;
        private int _port;
        private TcpClient _client;


        private static EventDrivenTcpIpDataSender _instance;

        /// <summary>
        /// There is only ever one instance. Each call overwrites its address and port, but an open
        /// connection is not touched; new values take effect at the next connect or automatic
        /// reconnect.
        /// </summary>
        public static EventDrivenTcpIpDataSender GetInstance(IPAddress ipAddress, int portNumber)
        {
            if (_instance == null)
                _instance = new EventDrivenTcpIpDataSender(ipAddress, portNumber);

            _instance._ipAddress = ipAddress;
            _instance._port = portNumber;

            return _instance;
        }

        private EventDrivenTcpIpDataSender(IPAddress ipAddress, int portNumber)
        {
            _ipAddress = ipAddress;
            _port = portNumber;
        }

        public EventHandler OnConnected { get; set; }
        public EventHandler<bool> OnDisconnected { get; set; }
        public EventHandler<byte[]> OnDataReceived { get; set; }


        /// <summary>
        /// Does nothing and raises no event when there is no client. Otherwise it disposes the
        /// socket and client and raises OnDisconnected with isRestarting.
        /// </summary>
        public async Task DisconnectAsync(bool isRestarting)
        {
            await Task.Run(() =>
            {
                try
                {
                    if (_client == null) return;
                    _client.Client.Dispose();
                    _client.Dispose();
                    _client = null;
                    OnDisconnected?.Invoke(this, isRestarting);
                }
                catch (Exception ex)
                {
                    Logger.GetInstance().LogToFile(LogType.Error, "tcpIp disconnect async exception " + ex.Message);
                    throw;
                }
            });
        }

        public async Task EstablishConnectionAsync(bool isConnectingToWiFiEther)
        {
            // These two checks sit outside the try, so their specific exceptions reach the caller.
            // For example, port 80 fails here with WrongPort.
            if (_ipAddress == null)
            {
                throw new ArgumentNullException(SharedStrings.WrongIpAddress);
            }

            if (_port < 1024)
            {
                throw new Exception(SharedStrings.WrongPort);
            }

            try
            {
                // Replacing an existing client first disposes it, which raises
                // OnDisconnected(false) before OnConnected.
                if (_client != null)
                    await DisconnectAsync(false);

                _client = new TcpClient();

                await _client.ConnectAsync(_ipAddress, _port);

                if (!_client.Connected) throw new Exception(SharedStrings.UnableToConnect);

                OnConnected?.Invoke(this, null);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().LogToFile(LogType.Error, "TcpIp establish async exception " + ex.Message);
                // Any failure inside the try, including a refused connection, reaches the caller
                // only as this generic exception; the original message is only logged.
                throw new Exception(SharedStrings.UnableToConnect);
            }
        }



        /// <summary>
        /// Returns exactly length bytes or throws. Requires a client created by
        /// EstablishConnectionAsync.
        /// </summary>
        public async Task<byte[]> ReadDataAsync(int length, int maxTimeToReceiveResp, bool isCancelExpected)
        {
            try
            {
                // One deadline is created before any reconnect, so the reconnect time and all
                // partial reads share maxTimeToReceiveResp.
                var delayTask = Task.Delay(maxTimeToReceiveResp);
                if (!_client.Connected)
                {
                    _client.Dispose();
                    _client = new TcpClient();
                    await _client.ConnectAsync(_ipAddress, _port);
                    if (!_client.Connected) throw new Exception(SharedStrings.UnableToConnect);
                }

                byte[] data = new byte[length];

                // A reply may arrive in pieces, so reading goes on until all bytes are in.
                for (int read = 0; read < length;)
                {
                    var readTask = _client.GetStream().ReadAsync(data, read, length - read);
                    var finishedTask = await Task.WhenAny(delayTask, readTask);
                    // When the deadline wins, the pending read is abandoned and the connection is
                    // rebuilt. isCancelExpected is passed as the isRestarting flag of
                    // OnDisconnected.
                    if (finishedTask == delayTask)
                    {
                        await CanceledAsync(isCancelExpected);
                        throw new Exception("task was canceled");
                    }
                    // A read of 0 bytes means the remote side closed the stream.
                    if (readTask.Result == 0) throw new Exception(SharedStrings.UnableToConnect);
                    // For example, with length 4, reads returning 1 and then 3 bytes end the loop
                    // with read = 4.
                    read += readTask.Result;
                }

                return data;
            }
            catch (Exception ex)
            {
                Logger.GetInstance().LogToFile(LogType.Error, "tcp ip read data async exception " + ex.Message);
                throw;
            }
        }

        public async Task SendData(byte[] data, int maxTimeToSendData)
        {
            // The null check is outside the try, so it is not logged.
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            try
            {
                if (!_client.Connected)
                {
                    _client.Dispose();
                    _client = new TcpClient();
                    await _client.ConnectAsync(_ipAddress, _port);
                    if (!_client.Connected) throw new Exception(SharedStrings.UnableToConnect);
                }

                NetworkStream stream = _client.GetStream();

                // Bytes already waiting, such as a late reply to an earlier message, are discarded
                // one at a time before writing, so they cannot be read as the reply to this
                // message.
                if (stream.DataAvailable) //flush buffer...
                {
                    await Task.Run(() =>
                    {
                        while (stream.DataAvailable)
                        {
                            Logger.GetInstance().LogToFile(LogType.Info, "flushing tcpip stream");
                            stream.ReadByte();
                        }
                    });
                }

                var delayTask = Task.Delay(maxTimeToSendData);
                var writeTask = stream.WriteAsync(data, 0, data.Length);
                var finishedTask = await Task.WhenAny(delayTask, writeTask);
                // A write that outlasts maxTimeToSendData rebuilds the connection and then throws,
                // so DataSender counts it as a failed attempt.
                if (finishedTask == delayTask)
                {
                    await CanceledAsync(false);
                    throw new Exception("task canceled");
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().LogToFile(LogType.Error, "send data async exception " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// The order is shutdown, dispose, then reconnect. If the reconnect fails, its
        /// UnableToConnect exception replaces the timeout exception the caller would otherwise
        /// throw.
        /// </summary>
        private async Task CanceledAsync(bool isRestarting)
        {
            _client.Client.Shutdown(SocketShutdown.Both);
            await DisconnectAsync(isRestarting);
            await EstablishConnectionAsync(false);
        }

        public InnerDataSenderType SenderType => InnerDataSenderType.Wifi;
    }
}
