/*
 * Shared drawing constants for text sizing, the touch hit radius and the vertical offset used to
 * centre notation text.
 */
using SharedProjectQuamemex.Helpers;

namespace SharedProjectQuamemex.SkiasVisuals
{
    public class GraphicalConstants
    {
        public const float PxToTextSizeRatio = 1.3333334f;

        /// <summary>
        /// Evaluated on each read, so it follows the current ratio; a ratio of 2 gives 70 px.
        /// </summary>
        public static double RadiusForTouchPx => 35 * GraphicalHelper.GetDiuToPixelRatio();

        // 0.25 = 25% of letter height - used for notation centering 
        public static float TextDownOffsetRatio = 0.25f;
    }
}
