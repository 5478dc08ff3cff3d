/*
 * Draws a string with SkiaSharp so that it fits a sub-rectangle of this Xamarin.Forms view. On
 * each paint, the view's size is converted to pixels, and a sub-rectangle is chosen from the width
 * and height ratios and the alignments. GraphicalHelper then computes a text size for that
 * rectangle, which is stored in TextSize, and draws the text there. Changing Text, MaxTextSize or
 * TextSize invalidates the canvas, so OnPaint runs again.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.SkiasVisuals
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FullTextLabel : ContentView
	{
		#region properties

		/// <summary>
		/// TextColor has no change callback, so a new value shows only on the next repaint.
		/// </summary>
		public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Xamarin.Forms.Color), typeof(FullTextLabel), default(Xamarin.Forms.Color));
		public Xamarin.Forms.Color TextColor { set => SetValue(TextColorProperty, value); get => (Xamarin.Forms.Color)GetValue(TextColorProperty); }

		/// <summary>
		/// The two ratios default to 1.0 and go with the alignments to GraphicalHelper.GetSubRect
		/// to choose the drawing rectangle.
		/// </summary>
		public static readonly BindableProperty HeightRatioProperty = BindableProperty.Create(nameof(HeightRatio), typeof(double), typeof(FullTextLabel), 1.0);
		public double HeightRatio { set => SetValue(HeightRatioProperty, value); get => (double)GetValue(HeightRatioProperty); }

		public static readonly BindableProperty WidthRatioProperty = BindableProperty.Create(nameof(WidthRatio), typeof(double), typeof(FullTextLabel), 1.0);
		public double WidthRatio { set => SetValue(WidthRatioProperty, value); get => (double)GetValue(WidthRatioProperty); }

		/// <summary>
		/// Passed unchanged to both the sizing call and the drawing call; it defaults to 0.
		/// </summary>
		public static readonly BindableProperty MaxLinesCountProperty = BindableProperty.Create(nameof(MaxLinesCount), typeof(int), typeof(FullTextLabel), 0);
		public int MaxLinesCount { set => SetValue(MaxLinesCountProperty, value); get => (int)GetValue(MaxLinesCountProperty); }

		public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(FullTextLabel), null, propertyChanged: (bindable, value, newValue) => ((FullTextLabel)bindable).canvas.MyInvalidateSurface());
		public string Text { set => SetValue(TextProperty, value); get => (string)GetValue(TextProperty); }

		public static readonly BindableProperty VerticalAlignmentProperty = BindableProperty.Create(nameof(VerticalAlignment), typeof(TextAlignment), typeof(FullTextLabel), TextAlignment.Start);
		public TextAlignment VerticalAlignment { set => SetValue(VerticalAlignmentProperty, value); get => (TextAlignment)GetValue(VerticalAlignmentProperty); }

		public static readonly BindableProperty HorizontalAlignmentProperty = BindableProperty.Create(nameof(HorizontalAlignment), typeof(TextAlignment), typeof(FullTextLabel), TextAlignment.Start);
		public TextAlignment HorizontalAlignment { set => SetValue(HorizontalAlignmentProperty, value); get => (TextAlignment)GetValue(HorizontalAlignmentProperty); }

		/// <summary>
		/// Defaults to double.MaxValue and is handed to both the sizing and the drawing calls.
		/// </summary>
		public static readonly BindableProperty MaxTextSizeProperty = BindableProperty.Create(nameof(MaxTextSize), typeof(double), typeof(FullTextLabel), double.MaxValue, propertyChanged: (bindable, value, newValue) => ((FullTextLabel)bindable).canvas.MyInvalidateSurface());
		public double MaxTextSize { set => SetValue(MaxTextSizeProperty, value); get => (double)GetValue(MaxTextSizeProperty); }

		/// <summary>
		/// Two-way binding lets a bound source receive the size that OnPaint computes.
		/// </summary>
		public static readonly BindableProperty TextSizeProperty = BindableProperty.Create(nameof(TextSize), typeof(double), typeof(FullTextLabel), 0.0, BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) => ((FullTextLabel)bindable).canvas.MyInvalidateSurface());
		public double TextSize { set => SetValue(TextSizeProperty, value); get => (double)GetValue(TextSizeProperty); }
		#endregion

		#region computed

		/// <summary>
		/// Read once when the view is constructed and reused for every paint.
		/// </summary>
		double _compresRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();

		/// <summary>
		/// For example, a Width of 100 with a ratio of 2 gives 200 pixels.
		/// </summary>
		double WidthPx => Width * _compresRatioToDiu;
		double HeightPx => Height * _compresRatioToDiu;
		#endregion

		public FullTextLabel()
		{
			InitializeComponent();
		}

		public void OnPaint(object sender, SKPaintSurfaceEventArgs e)
		{
			// Clearing first removes the previous frame's text before anything is redrawn.
			e.Surface.Canvas.Clear();
			Rectangle surfaceBoundsPx = GraphicalHelper.GetSubRect(WidthPx, HeightPx, WidthRatio, HeightRatio, HorizontalAlignment, VerticalAlignment);

			// Uses the same rectangle, alignments, limit, flag and line count as DrawTextInRect,
			// so the stored size matches the size used for drawing.
			this.TextSize = GraphicalHelper.GetTextSize(surfaceBoundsPx, Text, TextColor, VerticalAlignment, HorizontalAlignment, MaxTextSize, false, MaxLinesCount);
			GraphicalHelper.DrawTextInRect(surfaceBoundsPx, Text, TextColor, e.Surface.Canvas, VerticalAlignment, HorizontalAlignment, MaxTextSize, false, MaxLinesCount);
		}
	}
}
