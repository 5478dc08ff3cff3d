using System.Threading.Tasks;

namespace SharedProjectQuamemex.EventDrivenDataSenders
{
    /// <summary>
    /// USB sender with an extra hook for retry handling. Replies are read directly after each
    /// request, as over TCP.
    /// </summary>
    public interface IUsbDataSender : IDataSenderReadingDataDirectly
    {
        Task FixRetrying();
    }
}
