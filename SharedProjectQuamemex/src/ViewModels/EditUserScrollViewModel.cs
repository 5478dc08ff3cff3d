using SharedProjectQuamemex.SkiasVisuals.ViewModels;

namespace SharedProjectQuamemex.ViewModels
{
    /// <summary>
    /// Adds no members of its own; the inner EditUserView has its own view model.
    /// </summary>
    public class EditUserScrollViewModel : ViewModelBaseForSharedProject
    { }
}
