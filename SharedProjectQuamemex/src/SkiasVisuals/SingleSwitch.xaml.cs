/*
 * Draws a round toggle on a Skia canvas: a stroked circle in OnColor or OffColor, a two-stroke
 * check mark when IsToggled is true, and a disabled overlay when IsEnabled is false. A tap inside
 * the mark's area flips IsToggled and then runs TapEndedCommand with TapEndedCommandParam. Setting
 * IsToggled or changing IsEnabled asks CanvasView to repaint. OnPaint refreshes the pixel ratio
 * that both drawing and hit-testing use.
 */
using SharedHelpers;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;

using SkiaSharp;
using SkiaSharp.Views.Forms;

namespace SharedProjectQuamemex.SkiasVisuals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SingleSwitch : ViewGesturesTranslateXOnly
    {
        /// <summary>
        /// Static and writable, so these sizes are shared by every instance; OnMeasure returns them
        /// as the requested size.
        /// </summary>
        public static double totalWidthDiu = 30;
        public static double totalHeightDiu = 28;
        /// <summary>
        /// Refreshed on every paint, so Touched uses the ratio from the most recent draw.
        /// </summary>
        private double _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();

        const double LineWidthDiu = 2;
        const double CircleRadiusDiu = 12;
        /// <summary>
        /// Example with a ratio of 2: the radius is 24 px and the line width is 4 px.
        /// </summary>
        private double CircleRaidusPx => CircleRadiusDiu * _compressRatioToDiu;
        private double LineWidthPx => LineWidthDiu * _compressRatioToDiu;



        public static readonly BindableProperty TapEndedCommandProperty = BindableProperty.Create(nameof(TapEndedCommand), typeof(Command), typeof(SingleSwitch), default(Command));

        /// <summary>
        /// The change callback runs the IsToggled setter so that a value arriving through a binding
        /// also triggers a repaint. TwoWay mode pushes taps back to the source.
        /// </summary>
        public static readonly BindableProperty IsToggledProperty = BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(SingleSwitch), false, propertyChanged: (bindable, value, newValue) => { ((SingleSwitch)bindable).IsToggled = (bool)newValue; }, defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty OffColorProperty = BindableProperty.Create(nameof(OffColor), typeof(Color), typeof(SingleSwitch), default(Color));
        public static readonly BindableProperty OnColorProperty = BindableProperty.Create(nameof(OnColor), typeof(Color), typeof(SingleSwitch), default(Color));

        public static readonly BindableProperty TapEndedCommandParamProperty = BindableProperty.Create(nameof(TapEndedCommandParamProperty), typeof(object), typeof(SingleSwitch), default(object));



        public SingleSwitch()
        {
            InitializeComponent();

            PropertyChanged += (sender, args) =>
            {
                // Only IsEnabled changes repaint here, so that the disabled overlay is added or
                // removed.
                if (args.PropertyName == IsEnabledProperty.PropertyName && CanvasView != null)
                {
                    CanvasView.MyInvalidateSurface();
                }
            };

        }

        //================================================================================================

        public Command TapEndedCommand
        {
            get => (Command)GetValue(TapEndedCommandProperty);
            set => SetValue(TapEndedCommandProperty, value);
        }




        //================================================================================================

        private void OnPaint(object sender, SKPaintSurfaceEventArgs e)
        {
            e.Surface.Canvas.Clear();
            // Read again before drawing, so a changed display density takes effect on the next
            // paint.
            _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();

            PaintSingleSwitch(e, 0, 0);

        }

        private void PaintSingleSwitch(SKPaintSurfaceEventArgs e, float marginHorizontal, float marginVertical)
        {
            SKPaint brush = new SKPaint
            {
                Color = IsToggled ? OnColor.ToSKColor() : OffColor.ToSKColor(),
                IsStroke = true,
                StrokeWidth = (float)LineWidthPx,
                IsAntialias = true,
            };
            // The center is offset by the radius plus the full line width, so the stroke, which
            // straddles the path, stays inside the canvas. With r=24 and lw=4 the center is
            // (28,28).
            e.Surface.Canvas.DrawCircle((float)(CircleRaidusPx + LineWidthPx + marginHorizontal), (float)(CircleRaidusPx + LineWidthPx + marginVertical),
                (float)CircleRaidusPx, brush
            );

            if (IsToggled)
            {
                // The check runs from (0.3r, 1.1r) down to (r, 2r-lw) and then up to (2.5r, 0).
                // With r=24 and lw=4 that is (7.2,26.4) to (24,44) to (60,0), reaching past the
                // circle's right edge at 52.
                e.Surface.Canvas.DrawLine((float)(0.3 * CircleRaidusPx + marginHorizontal), (float)(1.1 * CircleRaidusPx + marginVertical),
                    (float)(CircleRaidusPx + marginHorizontal), (float)(2 * CircleRaidusPx - LineWidthPx + marginVertical), brush);
                e.Surface.Canvas.DrawLine((float)(CircleRaidusPx + marginHorizontal), (float)(2 * CircleRaidusPx - LineWidthPx + marginVertical),
                    (float)(2.5 * CircleRaidusPx + marginHorizontal), (float)(0 + marginVertical), brush);
            }

            //Paint foreground
            if (!IsEnabled)
            {
                GraphicalHelper.DrawDisableForeground(e.Info.Width, e.Info.Width, e.Surface.Canvas);
            }


        }

        private void Touched(object sender, PositionEventArgs e)
        {
            // A disabled switch ignores touches, which matches the overlay drawn in
            // PaintSingleSwitch.
            if (!IsEnabled) { return; }

            Point touchedPointPx = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.PositionX, e.PositionY, _compressRatioToDiu);
            // The hit area is the box spanned by the check mark: x < 2.5r and y < 2r, for example
            // x < 60 and y < 48 px when r=24.
            if (touchedPointPx.X < CircleRaidusPx * 2.5 && touchedPointPx.Y < CircleRaidusPx * 2)
            {
                IsToggled = !IsToggled;
                // Runs after the toggle, so the command and any bound source already see the new
                // state.
                TapEndedCommand?.Execute(TapEndedCommandParam);
            }
        }

        public bool IsToggled
        {
            get { return (bool)GetValue(IsToggledProperty); }
            set
            {
                // Invalidate is requested before the value is stored. Re-entry from the change
                // callback passes the same value, and SetValue does not raise a second change for
                // an equal value.
                CanvasView.MyInvalidateSurface();
                SetValue(IsToggledProperty, value);
            }
        }
        public Color OffColor
        {
            get { return (Color)GetValue(OffColorProperty); }
            set
            {
                SetValue(OffColorProperty, value);
            }
        }
        public Color OnColor
        {
            get { return (Color)GetValue(OnColorProperty); }
            set
            {
                SetValue(OnColorProperty, value);
            }
        }
        public object TapEndedCommandParam
        {
            get => GetValue(TapEndedCommandParamProperty);
            set => SetValue(TapEndedCommandParamProperty, value);
        }


        /// <summary>
        /// The width and height constraints are ignored; the static sizes are always returned.
        /// </summary>
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(totalWidthDiu, totalHeightDiu));
        }


    }
}
