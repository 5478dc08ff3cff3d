using System.Threading.Tasks;

namespace SharedLibs
{
    /// <summary>
    /// interface that represents the platform's push notification service
    /// </summary>
    public interface IFCMService
    {
        /// <summary>
        /// gets push notification token of this phone
        /// </summary>
        /// <returns>string</returns>
        Task<string> GetToken();
    }
}
