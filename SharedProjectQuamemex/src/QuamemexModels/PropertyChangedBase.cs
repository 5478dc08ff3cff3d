/*
 * Gives models INotifyPropertyChanged: setters such as those in UserModelApplication call Set,
 * which stores the value and raises PropertyChanged only when the value changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SharedProjectQuamemex.QuamemexModels
{
    /// <summary>
    /// Change notification of the models, view models and app data.
    /// </summary>
    public abstract class PropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool Set<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            // With no property name, nothing is stored and no event is raised.
            if (propertyName == null)
            {
                return false;
            }

            // object.Equals treats two nulls as equal, so writing null over null raises nothing.
            if (Equals(storage, value))
            {
                return false;
            }

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }
}
