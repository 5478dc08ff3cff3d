/*
 * Exposes static value converters for this grid's XAML bindings and keeps the margins of two
 * switch ovals in step with the view's width. The converters map booleans to selected or
 * unselected colours and to display strings, and map a connected device type to a thermostat flag
 * and its label. After the layout is built, the binding context is cast to the zone detail view
 * model, and OnSizeChanged recomputes the margins.
 */
using Pt41Mqtt.ViewModels;
using Pt41Shared.Domain;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.ValueConverters;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pt41Mqtt.AppSpecificConstants;
using SharedProjectQuamemex.LocalizationManager;
using Pt41Shared;
using SharedProjectQuamemex;

namespace Pt41Mqtt.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ZoneDetailView : Grid
    {
		private const double maxSwitchInOvalWidth = 220; 

		public static IValueConverter BoolToSelectedColorConverter = new FunctionsConverter<bool, Color>() { ConvertValueFunc = (b) => 
			{ return b ? SharedVisualConstants.BlueColor : SharedVisualConstants.GreyColorElementsAndUnselected; } };

		public static IValueConverter BoolToSelectedColorInverseConverter =  new FunctionsConverter<bool, Color>() { ConvertValueFunc = (b) => 
			{ return b ? SharedVisualConstants.GreyColorElementsAndUnselected : SharedVisualConstants.BlueColor; } };
		/// <summary>
		/// Two-way: only jedna reads as true, and false converts back to SensorOrNo, so no other
		/// device type survives a round trip.
		/// </summary>
		public static IValueConverter IsThermostatToggledConverter = new FunctionsConverter<ConnectedDeviceType, bool>() 
		{ ConvertValueFunc = (connectedDeviceType) => { return connectedDeviceType == ConnectedDeviceType.jedna; },
			ConvertBackFunc = (b) => { return (b ? ConnectedDeviceType.jedna : ConnectedDeviceType.SensorOrNo); }};
		public static IValueConverter IsManuToTextConverter = new FunctionsConverter<bool, string>() 
		{ ConvertValueFunc = (isManu)=> { return isManu ? SharedStrings.Manu : SharedStrings.Auto; } };
		public static IValueConverter HasPriorityToStringConverter = new FunctionsConverter<bool, string>() 
		{ ConvertValueFunc = (hasPriority) => { return hasPriority ? SharedStrings.Priority : Pt41SharedStrings.NotPriorityZone; } };
		/// <summary>
		/// Any device type other than SensorOrNo or jedna gets an empty label.
		/// </summary>
		public static IValueConverter DeviceTypeToSensorThermText = new FunctionsConverter<ConnectedDeviceType, string>()
		{ ConvertValueFunc = (deviceType) => { return (deviceType == ConnectedDeviceType.SensorOrNo) ? Pt41SharedStrings.TemperatureSensor : ((deviceType == ConnectedDeviceType.jedna) ? Pt41SharedStrings.Thermostat : ""); } };
		/// <summary>
		/// Static, so each newly constructed view overwrites the value for all instances.
		/// </summary>
		private static ZoneDetailViewModel _viewModel;

        public ZoneDetailView()
        {
            InitializeComponent();
			_viewModel = (ZoneDetailViewModel)BindingContext;
        }

	   void OnSizeChanged(object sender, EventArgs e)
		{
			// Width beyond 440 is split into four equal margins, a left and a right for each oval.
			// A width of 480 gives 10 each.
			var marginForBoth = (Width - 440) / 4;

			// Narrow widths would give negative margins, such as -10 at a width of 400, so the
			// value is clamped to at least 5.
			marginForBoth = Math.Max(5, marginForBoth);

			PrioritySwitchInOval.Margin = new Thickness(marginForBoth, 0, marginForBoth, 0);
			ThermostatSwitchInOval.Margin = new Thickness(marginForBoth, 0, marginForBoth, 0);
		}
	}
}
