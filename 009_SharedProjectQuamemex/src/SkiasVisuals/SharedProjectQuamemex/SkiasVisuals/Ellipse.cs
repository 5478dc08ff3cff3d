using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace SharedProjectQuamemex.SkiasVisuals.SharedProjectQuamemex.SkiasVisuals
{
    /// <summary>
    /// Ellipse filling the view, painted in Color.
    /// </summary>
    public class Ellipse : SKCanvasView
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(Ellipse), Color.White,
            propertyChanged: (bindable, value, newValue) => ((Ellipse)bindable).InvalidateSurface());

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public Ellipse()
        {
            PaintSurface += (sender, e) =>
            {
                e.Surface.Canvas.Clear();
                e.Surface.Canvas.DrawOval(new SKRect(0, 0, e.Info.Width, e.Info.Height), new SKPaint { IsAntialias = true, Color = Color.ToSKColor() });
            };
        }
    }
}
