/*
 * Starts and stops geofencing asynchronously and reports whether it is running.
 */
using System.Threading.Tasks;

namespace SharedProjectQuamemex.Services
{
    public interface IGeofenceService
    {
        Task Start();
        Task Stop();
        bool GetIsRunning();
    }
}
