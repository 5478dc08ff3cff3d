/*
 * Declares a Grid-derived view whose constructor runs no setup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.Views
{
    public partial class WifiEtherStack : Grid
    {
        public WifiEtherStack()
        {
        }
    }
}
