/*
 * Gives each border side its own bit, so sides can be combined bitwise.
 */
namespace SharedProjectQuamemex.SkiasVisuals
{
    public enum BorderAtSides
    {
        Right = 1,
        Left = 2,
        Up = 4,
        Down = 8
    }
}
