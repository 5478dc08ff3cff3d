using SharedProjectQuamemex.Helpers;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Pages
{
    /// <summary>
    /// Page that takes the key presses the platform reports and hands them to the open dialog.
    /// </summary>
    public class PageWithKeyDownEvents : ContentPage
    {
        /// <summary>
        /// Called by the platform with the key name, e.g. "enter" or "escape".
        /// </summary>
        public void OnKeyDown(string key)
        {
            DialogsManager.KeyPressed(key);
        }
    }
}
