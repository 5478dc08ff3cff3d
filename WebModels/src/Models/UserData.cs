namespace WebModels.Models
{
    /// <summary>
    /// A user as the server lists the users of a device.
    /// </summary>
    public class UserData
    {
        public int Id { get; set; }
        public string Login { get; set; }
        public string Country { get; set; }
        public string PhoneNumber { get; set; }
    }
}
