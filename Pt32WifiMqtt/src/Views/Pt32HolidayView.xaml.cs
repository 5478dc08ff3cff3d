/*
 * Code-behind for a holiday panel defined in XAML. Its constructor only loads that markup through
 * InitializeComponent.
 */
using Pt32WifiMqtt.ViewModels;
using SharedProjectQuamemex;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Pt32WifiMqtt.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Pt32HolidayView : StackLayout
    {
        public Pt32HolidayView()
        {
            InitializeComponent();
        }
    }
}
