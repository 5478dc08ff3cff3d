/*
 * Exposes the shared OtConfig and ComProtocolConfig instances to the information view for binding.
 */
using OpenthermDataProject;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using Xamarin.Forms;


namespace OpenthermDataProject.ViewModels
{
	public class OtInfoViewModel : ViewModelBaseForSharedProject
	{
		public OtConfig OtConfig => OtConfig.Instance;

		public ComProtocolConfig ComProtocolConfig => ComProtocolConfig.Instance;
	}
}
