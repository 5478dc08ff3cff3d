/*
 * Sends local notifications and asynchronously asks for permission to show them.
 */
using System.Threading.Tasks;

namespace SharedProjectQuamemex.Services
{
    public interface ILocalNotification
    {
        void SendNotification(string title, string message);
        Task<bool> GetPermission();
    }
}
