/*
 * Gives models Id-based identity: any two ModelBase instances with the same Id are equal, even
 * across subclasses, and hash to that Id.
 */
using SharedProjectQuamemex.CustomTypes;

namespace SharedProjectQuamemex.QuamemexModels
{
    public abstract class ModelBase : PropertyChangedBase, IItemWithId
    {
        public abstract int Id { get; set; }

        public override bool Equals(object obj)
        {
            var item = obj as ModelBase;
            return item != null && Id == item.Id;
        }

        public override int GetHashCode()
        {
            return Id;
        }
    }
}
