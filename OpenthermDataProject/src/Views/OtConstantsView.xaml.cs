/*
 * Builds a settings panel in code once the XAML has loaded. It takes the view model from the
 * binding context, then adds a temperature range slider and two label-and-picker rows. These are
 * bound to the shared OtConfig values and gated on ComProtocolConfig's service mode.
 */
using OpenthermDataProject.ViewModels;
using SharedProjectQuamemex;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.SkiasVisuals;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OpenthermDataProject.Views
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class OtConstantsView : StackLayout
	{
		public OtConstantsView()
		{
			InitializeComponent ();
			// Done after InitializeComponent so a context set in the XAML is present; a context of
			// another type makes this cast throw.
			var viewModel = (OtConstantsViewModel) BindingContext;
			// The four constant-source bindings feed fixed numbers to the slider, while its
			// current maximum and minimum bind to OtConfig.
			ViewHelper.AddRangeSlider (StackAboveAnother, new Binding {Source = 5},
				new Binding {Source = 85},
				new Binding {Source = 50},
				new Binding {Source = 13}
				, viewModel.MaxTuTouchEndedCommand, viewModel.MinTuTouchEndedCommand, 1.0,
				ViewHelper.GetBinding (ComProtocolConfig.Instance, "IsInServiceMode"),
				OtStrings.TuTemp, ViewHelper.GetBinding (OtConfig.Instance, "MaxUtTemp"), ViewHelper.GetBinding (OtConfig.Instance, "MinUtTemp"),
				padding: new Thickness());
			// The boiler type row gets its own wrapper so the visibility binding can hide the
			// label and picker together.
			var stackLayout = new StackLayout ();
			stackLayout.SetBinding (IsVisibleProperty, viewModel.CurrentApp.AppWidthDataBaseNotGeneric.GetBinding ("IsBoilerTypeEditable"));
			ViewHelper.AddLabelAndPicker (stackLayout, OtStrings.BoilerType, OtConfig.Instance.GetBinding ("BoilerType", 
				viewModel.BolBoilerTypeHelper.GetConverter()),
				viewModel.BolBoilerTypeHelper,
				() => ComProtocolConfig.Instance.GetBinding ("IsInServiceMode"));
			// Added before the isolation row, which fixes the display order in TopStack.
			TopStack.Children.Add (stackLayout);
			ViewHelper.AddLabelAndPicker (TopStack, OtStrings.BuildingIsolation, OtConfig.Instance.GetBinding("BuildingIsolation",
					viewModel.BuildIsolationHelper.GetConverter()),
				viewModel.BuildIsolationHelper,
				() => ComProtocolConfig.Instance.GetBinding ("IsInServiceMode"));
		}
	}
}
