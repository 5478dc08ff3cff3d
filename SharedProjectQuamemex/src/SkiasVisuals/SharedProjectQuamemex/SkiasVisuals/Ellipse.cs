using SkiaSharp.Views.Forms;

namespace SharedProjectQuamemex.SkiasVisuals.SharedProjectQuamemex.SkiasVisuals
{
    /// <summary>
    /// Drawn ellipse; Pt32WifiMqtt's App names it in a using alias only.
    /// </summary>
    public class Ellipse : SKCanvasView
    {
    }
}
