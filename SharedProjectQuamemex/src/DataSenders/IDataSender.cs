/*
 * Request-response transport contract: connect, send bytes, read a set length within a time limit,
 * disconnect, and report its transport kind.
 */
using System.Threading.Tasks;

namespace SharedProjectQuamemex.DataSenders
{
    public interface IDataSender
    {
        Task<bool> EstablishConnectionAsync(bool isConnectingToWifiEther);
        Task SendDataAsync(byte[] buffer);
        Task DisconnectAsync();
        Task<byte[]> ReadDataAsync(int length, int maxTimeToReceiveResp);
        InnerDataSenderType SenderType { get; }
    }
}
