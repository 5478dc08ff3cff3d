using Xamarin.Forms;

namespace SharedProjectQuamemex.VisualElementsNoSkiaEfModels
{
    /// <summary>
    /// Button of the apps; the button styles (SharedVisualConstants.ButtonStyle, BlueButtonStyle)
    /// target Button and so apply to it.
    /// </summary>
    public class WrapButton : Button
    {
    }
}
