using WebModels.Enums;

namespace WebModels.Models
{
    /// <summary>
    /// One push-notification registration of a user: the phone, the app on it and its token.
    /// </summary>
    public class FcmData
    {
        public int Id { get; set; }
        public string DeviceIdentifier { get; set; }
        public string FcmToken { get; set; }
        public AppType AppType { get; set; }
    }
}
