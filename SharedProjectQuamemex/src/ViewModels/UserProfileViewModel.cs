/*
 * An empty view model that adds nothing to its base class.
 */
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;

namespace SharedProjectQuamemex.ViewModels
{
    class UserProfileViewModel : ViewModelBaseForSharedProject
    { }
}
