using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;

namespace SharedProjectQuamemex.Abstraction
{
    /// <summary>
    /// Base of an app's view models that also reach its program-typed data.
    /// </summary>
    public abstract class AppViewModelBase<T> : ViewModelBaseForSharedProject where T : ProgramModel
    {
        public abstract AppWidthDataBase<T> AppData { get; }
    }
}
