/*
 * An email address, with its own Id, tied to a user through UserId.
 */
namespace WebModels
{
    public class UserEmail
    {
        public int Id { get; set; }
        public string Email { get; set; }
        public int UserId { get; set; }
    }
}
