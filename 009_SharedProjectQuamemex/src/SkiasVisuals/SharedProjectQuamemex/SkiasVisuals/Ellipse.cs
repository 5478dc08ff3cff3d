using SkiaSharp.Views.Forms;

namespace SharedProjectQuamemex.SkiasVisuals.SharedProjectQuamemex.SkiasVisuals
{
    /// <summary>
    /// Drawn ellipse; 002's App names it in a using alias only.
    /// </summary>
    public class Ellipse : SKCanvasView
    {
    }
}
