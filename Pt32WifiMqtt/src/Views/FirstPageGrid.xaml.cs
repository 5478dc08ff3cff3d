/*
 * Builds the page's top grid and wires its parts to shared app state in code instead of XAML. The
 * program row shows the selected program's name and opens program selection when tapped, and it is
 * visible only while the image carousel sits at index 0. The battery and signal images follow the
 * device that is selected when the grid is built. A half-second timer action blinks an error view
 * while an error number is set and the device type allows it, and hides the view in every other
 * case.
 */
using OpenthermDataProject;
using OpenthermDataProject.Views;
using Pt32WifiMqtt.AppSpecificConstants;
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.ViewModels;
using SharedProjectQuamemex;
using LocalizationManager = SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.ValueConverters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WebModels.Enums;
using WebModels.Extensions;

namespace Pt32WifiMqtt.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FirstPageGrid : Grid
	{
	    FirsPageGridViewModel _viewModel;                

        public FirstPageGrid ()
		{
			InitializeComponent ();
            // The cast relies on BindingContext already holding a FirsPageGridViewModel after
            // InitializeComponent, because every later step dereferences _viewModel.
            _viewModel = (FirsPageGridViewModel) BindingContext;

            
            // The label reads the shared Program string, its value follows
            // AppData.SelectedProgram.Name, and tapping runs SelectProgramPressedCommand.
            SharedProjectQuamemex.Helpers.ViewHelper.AddLabelAndNavigator(ProgramSelectStack, 
                LocalizationManager.SharedStrings.Program, 
                new Binding
                {
                    Source = Pt32SpecificData.GetInstance().AppData,
                    Path = "SelectedProgram.Name",
                },
                _viewModel.SelectProgramPressedCommand,
                VisualConstants.PickBlueImageSource,
                SharedProjectQuamemex.SharedConstants.SharedVisualConstants.BlueColor);


            // For example, an index of 1 converts to false and hides the program row.
            ProgramSelectStack.SetBinding(IsVisibleProperty, SharedProjectQuamemex.Helpers.ViewHelper.GetBinding(
                            Pt32Config.Instance,
                            nameof(Pt32Config.Instance.ImageCarouselSelectedIndex),
                            new FunctionsConverter<int, bool>
                            {
                                ConvertValueFunc = i => i == 0
                            }));

            // SelectedDevice is read once here, and the image is shown only when that device's
            // type is Pt32.
            BateryImage.SetBinding(IsVisibleProperty, SharedProjectQuamemex.Helpers.ViewHelper.GetBinding(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice, nameof(DeviceModelBase.DeviceType), 
                        new FunctionsConverter<DeviceType, bool>(){ConvertValueFunc=type=>type==DeviceType.Pt32}));
            
            // With a null converter, the value of IsSignalPt32ImageVisible is used directly as the
            // visibility.
            SignalImage.SetBinding(IsVisibleProperty, SharedProjectQuamemex.Helpers.ViewHelper.GetBinding(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice, "IsSignalPt32ImageVisible", null));

            Pt32SpecificData.GetInstance().Timers.HalfSecondActions.Add(i =>
            {
                // When the device type doesn't allow the error view, it is hidden, and a
                // main-thread post is queued only if it is currently shown.
                if (!AnotherExtensions.IsOptPossible(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceType))
                {
                    if (optErrorContentView.IsVisible)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            optErrorContentView.IsVisible = false;
                        });
                    }
                }
                else
                {
                    // With an error number of zero the view is forced hidden, so a blink left
                    // mid-cycle never stays on screen.
                    if (OpenthermDataProject.OtConfig.Instance.OptErrorNumber <= 0)
                    {
                        if (optErrorContentView.IsVisible)
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                optErrorContentView.IsVisible = false;
                            });
                        }
                    }
                    else
                    {
                        // Flipping visibility on each tick makes the view blink: half a second on,
                        // then half a second off.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            optErrorContentView.IsVisible = !optErrorContentView.IsVisible;
                        });
                    }    
                }
                
            });
		}
	}
}
