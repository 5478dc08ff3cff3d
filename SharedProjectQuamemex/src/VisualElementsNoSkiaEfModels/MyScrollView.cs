using Xamarin.Forms;

namespace SharedProjectQuamemex.VisualElementsNoSkiaEfModels
{
    /// <summary>
    /// Scroll view of the apps (horizontal list of program names).
    /// </summary>
    public class MyScrollView : ScrollView
    {
    }
}
