/*
 * Exposes the shared OtConfig and ComProtocolConfig, which hold the desired TUV temperature and
 * its limits, for binding.
 */
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;

namespace OpenthermDataProject.ViewModels
{
	public class TuvDesiredViewModel : ViewModelBaseForSharedProject
	{
		public OtConfig OtConfig => OtConfig.Instance;
		public ComProtocolConfig ComProtocolConfig => ComProtocolConfig.Instance;
	}
}
