namespace SharedProjectQuamemex.Services
{
    /// <summary>
    /// interface that represrenst service for getting device id
    /// </summary>
    public interface IDeviceIdGetterService
    {
        /// <summary>
        /// gets device id
        /// </summary>
        /// <returns>string</returns>
        string GetDeviceId();
    }
}
