/*
 * Carries the id of a user and the password to set for them.
 */
namespace WebModels.Dtos.Requests
{
    public class ChangePasswdRequest
    {
        public int UserId { get; set; }
        public string NewPassword { get; set; }
    }
}
