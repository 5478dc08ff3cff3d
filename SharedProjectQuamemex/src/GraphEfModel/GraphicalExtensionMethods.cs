/*
 * Maps a Xamarin.Forms TextAlignment to the SkiaSharp SKTextAlign used when drawing text: Start
 * becomes Left, End becomes Right, Center stays Center, and any other value falls back to Left.
 */
using SkiaSharp;
using Xamarin.Forms;

namespace SharedProjectQuamemex.GraphEfModel
{
    public static class GraphicalExtensionMethods
    {
        public static SKTextAlign GetSkTextAlign(this TextAlignment align)
        {
            switch (align)
            {
                case TextAlignment.Start:
                    return SKTextAlign.Left;
                case TextAlignment.End:
                    return SKTextAlign.Right;
                case TextAlignment.Center:
                    return SKTextAlign.Center;
                default:
                    return SKTextAlign.Left;
            }
        }
    }
}
