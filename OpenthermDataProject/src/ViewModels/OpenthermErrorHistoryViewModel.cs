/*
 * Exposes the shared OtData instance, whose error list the history response fills, for binding.
 */
using OpenthermDataProject;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;

namespace OpenthermDataProject.ViewModels
{
	public class OpenthermErrorHistoryViewModel : ViewModelBaseForSharedProject
	{
		public OtData OtData => OtData.GetInstance();
		public OpenthermErrorHistoryViewModel() {}
	}
}
