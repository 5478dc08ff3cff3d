/*
 * Adds direct reads of a set length to the event-driven sender, within a time limit.
 */
using System.Threading.Tasks;

namespace SharedProjectQuamemex.EventDrivenDataSenders
{
    public interface IDataSenderReadingDataDirectly : IDataSender
    {
        Task<byte[]> ReadDataAsync(int length, int maxTimeToReceiveResp, bool isCancelExpected);
    }
}
