/*
 * Plain data holder pairing a horizontal position X with a Width.
 */
namespace SharedProjectQuamemex.SkiasVisuals
{
    public class CarousellItem
    {
        public double X { get; set; }
        public double Width { get; set; }
    }
}
