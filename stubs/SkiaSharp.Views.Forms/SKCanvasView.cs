// A stand-in of the outside package SkiaSharp.Views.Forms, written from the callers in SharedProjectQuamemex:
// a view whose drawing is done by its PaintSurface handlers on a real SkiaSharp surface.
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKCanvasView : View
    {
        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        /// <summary>Size in pixels of the last painted surface; empty before the view has a size.</summary>
        public SKSize CanvasSize { get; private set; }

        /// <summary>
        /// Paints at once onto a new surface the size of the view in the screen's pixels (units
        /// times Device.Info.ScalingFactor, as on Android), as the platform does on its next frame;
        /// without a size there is nothing to paint.
        /// </summary>
        public void InvalidateSurface()
        {
            double scaling = Device.Info.ScalingFactor;
            int width = (int)Math.Round(Width * scaling), height = (int)Math.Round(Height * scaling);
            if (width <= 0 || height <= 0)
            {
                CanvasSize = SKSize.Empty;
                return;
            }
            var info = new SKImageInfo(width, height);
            CanvasSize = new SKSize(width, height);
            using (var surface = SKSurface.Create(info))
            {
                PaintSurface?.Invoke(this, new SKPaintSurfaceEventArgs(surface, info));
                surface.Canvas.Flush();
            }
        }

        // The platform repaints a canvas whenever its size changes.
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            InvalidateSurface();
        }
    }
}
