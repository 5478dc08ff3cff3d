/*
 * The data a new user account is registered with, including its password.
 */
namespace WebModels.Dtos.Requests
{
    public class RegisterUserRequest
    {
        public string Login { get; set; }
        public string Country { get; set; }
        public string Password { get; set; }
        public string PhoneNumber { get; set; }
    }
}
