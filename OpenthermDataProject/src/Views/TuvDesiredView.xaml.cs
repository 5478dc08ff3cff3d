/*
 * Defines a StackLayout whose layout comes from compiled XAML and which exposes two bindable
 * Command properties, so a containing page can bind commands into it. Values live in the
 * bindable-property store, not in backing fields.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.SkiasVisuals.SharedProjectQuamemex.SkiasVisuals;
using OpenthermDataProject.ViewModels;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SharedConstants;

namespace OpenthermDataProject.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TuvDesiredView : StackLayout
    {
        #region bindable properties

        /// <summary>
        /// The default is null and the default binding mode is two-way, so the getter returns null
        /// until a command is bound or set.
        /// </summary>
        public static readonly BindableProperty DesiredTempChangedCommandProperty =
            BindableProperty.Create("DesiredTempChangedCommand",
                typeof(Command), typeof(OtConstantsView), null, BindingMode.TwoWay);

        public Command DesiredTempChangedCommand
        {
            get => (Command)GetValue(DesiredTempChangedCommandProperty);
            set => SetValue(DesiredTempChangedCommandProperty, value);
        }

        /// <summary>
        /// Registered like the desired-temperature command: two-way, and null until bound.
        /// </summary>
        public static readonly BindableProperty TuvGraphTouchEndedCommandProperty =
            BindableProperty.Create("TuvGraphTouchEndedCommand",
                typeof(Command), typeof(OtConstantsView), null, BindingMode.TwoWay);

        public Command TuvGraphTouchEndedCommand
        {
            get => (Command)GetValue(TuvGraphTouchEndedCommandProperty);
            set => SetValue(TuvGraphTouchEndedCommandProperty, value);
        }

        #endregion

        /// <summary>
        /// InitializeComponent builds the XAML-defined children, so they exist only after it runs.
        /// </summary>
        public TuvDesiredView()
        {
            InitializeComponent();
        }
    }
}
