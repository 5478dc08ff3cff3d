/*
 * Shared drawing constants; the touch radius is 35 multiplied by
 * GraphicalHelper.GetDiuToPixelRatio(), recomputed on each read.
 */
namespace SharedProjectQuamemex.GraphEfModel
{
    public class GraphicalConstants
    {
        public const float PxToTextSizeRatio = 1.3333334f;
        public static float TextDownOffsetRatio = 0.25f;

        public static double RadiusForTouchPx => 35 * GraphicalHelper.GetDiuToPixelRatio();
    }
}
