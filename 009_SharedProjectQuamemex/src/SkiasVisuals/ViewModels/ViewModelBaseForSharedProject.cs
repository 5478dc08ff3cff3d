using System.ComponentModel;
using System.Runtime.CompilerServices;
using SharedProjectQuamemex.Pages;

namespace SharedProjectQuamemex.SkiasVisuals.ViewModels
{
    /// <summary>
    /// Base of the view models: change notification and the running app.
    /// </summary>
    public class ViewModelBaseForSharedProject : INotifyPropertyChanged
    {
        public AppBase CurrentApp => (AppBase)Xamarin.Forms.Application.Current;

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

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
    }
}
