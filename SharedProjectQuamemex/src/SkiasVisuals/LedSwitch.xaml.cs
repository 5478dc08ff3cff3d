/*
 * Draws two oval paths side by side, a track and an LED, sized from LedWidth, LedHeight and
 * HorizontalMargin. These are given in DIU and converted to pixels. When IsOn is true the track is
 * black and the LED green; otherwise the track is red and the LED black. The view asks for the
 * width of both shapes plus the margin, and LedHeight in height. Only IsOn triggers a repaint on
 * change, and it skips the repaint while canvasElement is still null. Taps have no effect here;
 * the base class supplies the fade during a pan.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SkiaSharp.Views.Forms;
using SkiaSharp;

namespace SharedProjectQuamemex.SkiasVisuals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LedSwitch : ViewGesturesTranslateXOnly
    {
        private double WidthPx
        {
            get
            {
                return _compresRatioToDiu * Width;
            }
        }
        private double HeightPx
        {
            get
            {
                return _compresRatioToDiu * Height;
            }
        }
        
        private double ledWidthPx
        {
            get
            {
                return LedWidth * _compresRatioToDiu;
            }
        }
        private double ledHeightPx
        {
            get
            {
                return LedHeight * _compresRatioToDiu;
            }
        }

        /// <summary>
        /// Width in DIU of both shapes plus the gap; for example, LedWidth 20 and margin 10 give
        /// 50.
        /// </summary>
        private double totalElementWidthDiu
        {
            get
            {
                return LedWidth * 2 + HorizontalMargin;
            }
        }
        private double totalElementWidthPx
        {
            get
            {
                return totalElementWidthDiu * _compresRatioToDiu;
            }
        }

        public static readonly BindableProperty HorizontalMarginProperty =
            BindableProperty.Create(nameof(HorizontalMargin), typeof(double), typeof(LedSwitch), (double)0, BindingMode.OneWay);

        public static readonly BindableProperty LedWidthProperty =
            BindableProperty.Create(nameof(LedWidth), typeof(double), typeof(LedSwitch), (double)0, BindingMode.OneWay);

        public static readonly BindableProperty LedHeightProperty =
            BindableProperty.Create(nameof(LedHeight), typeof(double), typeof(LedSwitch), (double)0, BindingMode.OneWay);

        /// <summary>
        /// is onTheLed
        /// </summary>
        public static readonly BindableProperty IsOnProperty =
           BindableProperty.Create(nameof(IsOn), typeof(bool), typeof(LedSwitch), false, BindingMode.OneWay,
               propertyChanged: (bindable, oldValue, newValue) => ((LedSwitch)bindable).canvasElement?.MyInvalidateSurface());

        public double HorizontalMargin
        {
            get => (double)GetValue(HorizontalMarginProperty);
            set => SetValue(HorizontalMarginProperty, value);
        }
        public double LedWidth
        {
            get => (double)GetValue(LedWidthProperty);
            set => SetValue(LedWidthProperty, value);
        }
        public double LedHeight
        {
            get => (double)GetValue(LedHeightProperty);
            set => SetValue(LedHeightProperty, value);
        }

        private double HorizontalMarginPx
        {
            get
            {
                return HorizontalMargin * _compresRatioToDiu;
            }
        }
        public bool IsOn
        {
            get => (bool)GetValue(IsOnProperty);
            set => SetValue(IsOnProperty, value);
        }

        /// <summary>
        /// Set once when the instance is created and not refreshed afterwards in this class, so
        /// every pixel size uses this value.
        /// </summary>
        double _compresRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();

        public LedSwitch()
        {
            InitializeComponent();
        }

        private void PainSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            double x;
            // The horizontal start x comes from GraphicalHelper.GetVerticalOffset. It is given the
            // VerticalOptions alignment, the view width and the total element width, all in
            // pixels.
            x = GraphicalHelper.GetVerticalOffset(VerticalOptions.Alignment, WidthPx, totalElementWidthPx, 0);

            e.Surface.Canvas.Clear();
            // Both paths are centred vertically at half the view height. The last argument is the
            // LED width minus its height.
            SKPath trackPath = GraphicalHelper.GetOvalPath(15, x, HeightPx / 2, HeightPx / 2, ledWidthPx - ledHeightPx);
            // The LED path starts one LED width plus the margin after the track. With LedWidth 20,
            // margin 10 and 2 px per DIU, that is 60 px to the right.
            SKPath ledPath = GraphicalHelper.GetOvalPath(15, x + ledWidthPx + HorizontalMarginPx, HeightPx / 2, HeightPx / 2, ledWidthPx - ledHeightPx);
            SKPaint trackPaint = new SKPaint();
            SKPaint ledPaint = new SKPaint();
            if (IsOn)
            {
                trackPaint.Color = SKColors.Black;
                ledPaint.Color = SKColors.Green;
            }
            else
            {
                trackPaint.Color = SKColors.Red;
                ledPaint.Color = SKColors.Black;
            }

            e.Surface.Canvas.DrawPath(trackPath, trackPaint);
            e.Surface.Canvas.DrawPath(ledPath, ledPaint);
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // The constraints are ignored; the size comes only from the LED properties in DIU.
            return new SizeRequest(new Size(totalElementWidthDiu, LedHeight));
        }

        private void OnTapped(object sender, PositionEventArgs e)
        {
        }
    }
}
