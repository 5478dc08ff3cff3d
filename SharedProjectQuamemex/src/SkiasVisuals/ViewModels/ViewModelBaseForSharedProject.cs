using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.QuamemexModels;

namespace SharedProjectQuamemex.SkiasVisuals.ViewModels
{
    /// <summary>
    /// Base of the view models: change notification and the running app.
    /// </summary>
    public class ViewModelBaseForSharedProject : PropertyChangedBase
    {
        public AppBase CurrentApp => (AppBase)Xamarin.Forms.Application.Current;
    }
}
