/*
 * This type has no members, so an instance carries no data.
 */
namespace WebModels.Models
{
    public class UserModel
    {
    }
}
