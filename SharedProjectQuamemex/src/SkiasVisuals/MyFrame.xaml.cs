/*
 * Draws straight border lines on chosen edges of a Skia canvas and insets a single child view by
 * the same thickness. BorderAt is a bit mask of Edge values that selects the edges, and
 * BorderColor and BorderThickness style the lines. Each paint converts layout sizes to pixels,
 * draws one line per selected edge, sets the child's Margin to the thickness on those edges only,
 * and then places the child at index 1 of the grid.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.SkiasVisuals
{
    [ContentProperty("Content")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyFrame : Grid
    {
        /// <summary>
        /// Multiplier from device-independent units to pixels. It is read at construction and read
        /// again at the start of every paint, so the *Px values use the newest ratio once a paint
        /// has run.
        /// </summary>
        private double _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();

        public static readonly BindableProperty ContentProperty = BindableProperty.Create(
            propertyName: "Content",
            returnType: typeof(View),
            declaringType: typeof(MyFrame),
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Bit mask of Edge flags. For example, 12 selects Top (4) and Bottom (8), and 0 draws no
        /// border.
        /// </summary>
        public static readonly BindableProperty BorderAtProperty = BindableProperty.Create(
            propertyName: "BorderAt",
            returnType: typeof(int),
            declaringType: typeof(MyFrame),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(
            propertyName: "BorderColor",
            returnType: typeof(Color),
            declaringType: typeof(MyFrame),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty BorderThicknessProperty = BindableProperty.Create(
            propertyName: "BorderThickness",
            returnType: typeof(double),
            declaringType: typeof(MyFrame),
            defaultBindingMode: BindingMode.OneWay);

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public int BorderAt
        {
            get => (int)GetValue(BorderAtProperty);
            set => SetValue(BorderAtProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public double BorderThickness
        {
            get => (double)GetValue(BorderThicknessProperty);
            set => SetValue(BorderThicknessProperty, value);
        }

        private double WidthPx => Width * _compressRatioToDiu;
        private double HeightPx => Height * _compressRatioToDiu;
        private double BorderThicknessPx => BorderThickness * _compressRatioToDiu;

        public MyFrame()
        {
            InitializeComponent();
            Children.Add(Content);
        }

        public float ToPx(double value) => (float)(value * _compressRatioToDiu);

        private void OnPaint(object sender, SKPaintSurfaceEventArgs e)
        {
            e.Surface.Canvas.Clear();

            // Holds the DIU thickness for each drawn edge. Edges that are not selected keep 0, so
            // the child gets margin only where a line is drawn.
            var materialInsets = new Thickness();
            _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();

            // The stroke width is in pixels, while the margins stay in DIU because Margin is a
            // layout value.
            SKPaint frame = new SKPaint {Color = BorderColor.ToSKColor(), StrokeWidth = (float) BorderThicknessPx};

            if ((BorderAt & (int) Edge.Top) != 0)
            {
                materialInsets.Top = BorderThickness;
                // The line sits at half the stroke width so the stroke fills the band from 0 to
                // the full thickness. A 2 px stroke runs along y = 1.
                e.Surface.Canvas.DrawLine(
                    // P1
                    0,
                    (float) (BorderThicknessPx / 2),
                    // P2
                    (float) WidthPx,
                    (float) (BorderThicknessPx / 2),
                    frame);
            }

            if ((BorderAt & (int) Edge.Bottom) != 0)
            {
                materialInsets.Bottom = BorderThickness;
                // The y value is measured up from the pixel height and also pulled up by both
                // vertical paddings. With HeightPx 200, a 2 px stroke, ratio 2 and 5 DIU padding
                // top and bottom, y = 200 - 1 - 20 = 179.
                e.Surface.Canvas.DrawLine(
                    // P1
                    0,
                    (float)(HeightPx - (BorderThicknessPx/2) - (ToPx(Padding.Top) + ToPx(Padding.Bottom))),
                    // P2
                    (float)WidthPx,
                    (float)(HeightPx - (BorderThicknessPx / 2) - ToPx(Padding.Top + Padding.Bottom)),
                    frame);
            }

            if ((BorderAt & (int) Edge.Right) != 0)
            {
                materialInsets.Right = BorderThickness;
                e.Surface.Canvas.DrawLine(
                    (float)(WidthPx - (BorderThicknessPx/2) - ToPx(Padding.Right + Padding.Left)),
                    0,
                    (float)(WidthPx - (BorderThicknessPx / 2) - ToPx(Padding.Right + Padding.Left)),
                    (float) HeightPx,
                    frame);
            }

            if ((BorderAt & (int) Edge.Left) != 0)
            {
                materialInsets.Left = BorderThickness;
                e.Surface.Canvas.DrawLine(
                    (float) (BorderThicknessPx / 2),
                    0,
                    (float) (BorderThicknessPx / 2),
                    (float) HeightPx,
                    frame);
            }

            Content.Margin = materialInsets;
            // With one child, the content is appended at index 1; otherwise the slot at index 1 is
            // replaced. Repeated paints therefore do not keep adding the child.
            if (Children.Count == 1)
            {
                Children.Add(Content);
            }
            else
            {
                Children[1] = Content;
            }
        }

        /// <summary>
        /// Each value is a distinct power of two, so any set of edges maps to one integer from 0 to
        /// 15.
        /// </summary>
        private enum Edge
        {
            Left = 2,
            Right = 1,
            Bottom = 8,
            Top = 4
        }
    }
}
