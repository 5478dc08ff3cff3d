using Xamarin.Forms;

namespace SharedProjectQuamemex.Pages
{
    /// <summary>
    /// Base of the main page.
    /// </summary>
    public class PageWithKeyDownEvents : ContentPage
    {
    }
}
