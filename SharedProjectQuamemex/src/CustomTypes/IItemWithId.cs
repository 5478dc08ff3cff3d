/*
 * Exposes a read-only integer Id for items that carry an identifier.
 */
namespace SharedProjectQuamemex.CustomTypes
{
    public interface IItemWithId
    {
        int Id { get; }
    }
}
