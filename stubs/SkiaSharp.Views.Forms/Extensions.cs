// A stand-in of the outside package SkiaSharp.Views.Forms, written from the callers in SharedProjectQuamemex:
// conversions between Xamarin.Forms and SkiaSharp values.
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public static class Extensions
    {
        public static SKColor ToSKColor(this Color color)
        {
            return new SKColor((byte)(color.R * 255), (byte)(color.G * 255), (byte)(color.B * 255), (byte)(color.A * 255));
        }

        public static SKRect ToSKRect(this Rectangle rect)
        {
            return new SKRect((float)rect.Left, (float)rect.Top, (float)rect.Right, (float)rect.Bottom);
        }

        public static Point ToFormsPoint(this SKPoint point)
        {
            return new Point(point.X, point.Y);
        }
    }
}
