using System.Threading.Tasks;

namespace SharedProjectQuamemex.DataSenders
{
    /// <summary>
    /// USB sender with an extra hook for retry handling.
    /// </summary>
    public interface IUsbDataSender : IDataSender
    {
        Task FixRetrying();
    }
}
