using System.ComponentModel;
using System.Runtime.CompilerServices;
using SharedProjectQuamemex.CustomTypes;

namespace SharedProjectQuamemex.QuamemexModels
{
    public abstract class ModelBase : INotifyPropertyChanged, IItemWithId
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores and raises PropertyChanged only when the value differs. The true result lets
        /// callers run follow-up work on a real change only. An explicit null name makes this a
        /// no-op.
        /// </summary>
        public bool Set<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (propertyName == null)
            {
                return false;
            }

            if (Equals(storage, value))
            {
                return false;
            }

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public abstract int Id { get; set; }

        /// <summary>
        /// Equality and hash use only Id, so separate instances with the same Id are equal.
        /// Changing Id after insertion into a hash set loses the item.
        /// </summary>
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
