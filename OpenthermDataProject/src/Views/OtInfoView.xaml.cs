/*
 * Code-behind for a StackLayout whose contents come from its XAML: the constructor loads that
 * markup, and static members supply a converter and two styles the markup can reference.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OpenthermDataProject.ViewModels;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.Views.PartViews;
using SharedProjectQuamemex.SharedConstants;

namespace OpenthermDataProject.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)] // Compilate (for me, is better debugable)
    public partial class OtInfoView : StackLayout
    {
        #region Constructor
        public OtInfoView ()
        {
            // Builds the child views from the XAML; named elements declared there stay null until
            // this runs.
            InitializeComponent ();
        }
        #endregion Constructor

        #region Some xaml constants
        /// <summary>
        /// Top and bottom padding shared by both styles, so 5 yields Thickness(0, 5, 0, 5); it is
        /// read each time a style is built.
        /// </summary>
        private static int paddingTopDown = 5;

        /// <summary>
        /// Each read creates a new converter that maps an int to true only above zero, e.g. 3 gives
        /// true, 0 or -2 give false.
        /// </summary>
        public static IValueConverter IsGraterThenZeroConverter => new FunctionsConverter<int, bool>() { ConvertValueFunc = (x) => x > 0 };

        public static Style LabelAndDescriptionStyle =>
                new Style(typeof(LabelAndDescription))
                {
                    Setters =
                    {
                        new Setter() { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(0, paddingTopDown, 0, paddingTopDown) },
                        new Setter() { Property = BackgroundColorProperty, Value = SharedVisualConstants.PageBackgroundColor }
                    }
                };

        /// <summary>
        /// Same setters as LabelAndDescriptionStyle but targets ContentView; each read also builds
        /// a new Style.
        /// </summary>
        public static Style OtLabelStyle =>
                new Style(typeof(ContentView))
                {
                    Setters =
                    {
                        new Setter() { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(0, paddingTopDown, 0, paddingTopDown) },
                        new Setter() { Property = BackgroundColorProperty, Value = SharedVisualConstants.PageBackgroundColor }
                    }
                };
        #endregion Some xaml constants

    }
}
