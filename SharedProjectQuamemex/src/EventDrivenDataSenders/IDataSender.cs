/*
 * Event-driven transport contract: connection and disconnection are reported through settable
 * handlers, the disconnect handler carrying a bool. Disconnecting takes a restart flag, and
 * sending takes a time limit.
 */
using System;
using System.Threading.Tasks;
using SharedProjectQuamemex.DataSenders;

namespace SharedProjectQuamemex.EventDrivenDataSenders
{
    public interface IDataSender
    {
        EventHandler OnConnected { get; set; }
        EventHandler<bool> OnDisconnected { get; set; }
        Task DisconnectAsync(bool isRestarting);
        Task  EstablishConnectionAsync(bool isConnectingToWiFiEther);
        Task SendData(byte[] data, int maxTimeToSendData);
        InnerDataSenderType SenderType { get; }
    }
}
