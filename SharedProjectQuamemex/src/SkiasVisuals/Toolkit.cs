/*
 * Provides an empty static Init method that does nothing when called.
 */
namespace SharedProjectQuamemex.SkiasVisuals
{
    public static class Toolkit
    {
        public static void Init()
        {
        }
    }
}
