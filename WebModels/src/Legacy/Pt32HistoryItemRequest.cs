/*
 * This type has no members, so an instance carries no data.
 */
namespace WebModels.Legacy
{
    public class Pt32HistoryItemRequest
    {
    }
}
