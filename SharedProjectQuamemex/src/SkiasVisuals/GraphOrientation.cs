/*
 * Chooses whether a graph is laid out horizontally or vertically.
 */
namespace SharedProjectQuamemex.SkiasVisuals
{
    public enum GraphOrientation
    {
        Horizontal,Vertical
    }
}
