/*
 * Draws two filled triangles, one pointing up above the vertical centre and one pointing down
 * below it, and turns taps on them into steps of a bound Value. The paint handler works out the
 * corners in pixels and stores the corners that the tap handler uses as hit rectangles, so
 * hit-testing follows the most recent paint. A tap in the upper triangle's box raises Value by
 * Step, capped at MaxValue, and a tap in the lower box lowers it, floored at MinVale; each then
 * runs its command. While the control is disabled, taps are ignored and an overlay is drawn.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Point = Xamarin.Forms.Point;

namespace SharedProjectQuamemex.SkiasVisuals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Pt41UpDownElement : ViewGesturesTranslateXOnly
    {
        /// <summary>
        /// Sizes in DIU. The width is a half-width measured from the centre, so each triangle is
        /// twice this wide. The offset is the gap from the vertical centre to each triangle's base.
        /// </summary>
        private float triangleWidthDiu = 24f;
        private float triangleHeightDiu = 24f;
        private float triangleOffsetDiu = 22f;
        
        /// <summary>
        /// Corners saved during paint for OnTapped. Until the first paint they keep the default
        /// point (0,0).
        /// </summary>
        private SKPoint leftBottomPointHighTri;
        private SKPoint leftTopPointHighTri;
        
        private SKPoint leftTopPointDownTri;

        /// <summary>
        /// Unlike in MyFrame, this ratio is read only once, at construction. All the *Px values
        /// scale by it.
        /// </summary>
        private readonly double _compresRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();
        
        public Pt41UpDownElement()
        {
            InitializeComponent();
            // Repaints when IsEnabled changes so the disable overlay appears or clears. The
            // repaint is skipped while canvas is null.
            PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == IsEnabledProperty.PropertyName && canvas != null)
                {
                    canvas.InvalidateSurface();
                }
            };
        }
        
        private float triangleHeightPx => (float) (triangleHeightDiu * _compresRatioToDiu);
        private float triangleWidthPx => (float) (triangleWidthDiu * _compresRatioToDiu);
        private double trianglesOffsetPx => triangleOffsetDiu * _compresRatioToDiu;
        
        private double WidthPx => _compresRatioToDiu * Width;
        private double HeightPx => _compresRatioToDiu * Height;
        
        private void OnTapped(object sender, PositionEventArgs e)
        {
            if (!IsEnabled)
            {
                return;
            }
            // The touch is converted to pixels so it can be compared with the pixel-space corners
            // stored by OnPaint.
            Point touchedPositionPxBasedOnPlatform = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.PositionX,e.PositionY, _compresRatioToDiu);
            // The rectangle is the upper triangle's bounding box. It starts at the left edge at
            // apex height, is twice the half-width wide, and reaches one triangle height down to
            // the base.
            if (GraphicalHelper.IsPointInRect(new Rectangle(leftTopPointHighTri.X, leftTopPointHighTri.Y, (triangleWidthPx*2), triangleHeightPx), touchedPositionPxBasedOnPlatform))
            {
                // Clamps to MaxValue instead of skipping the step. With Value 9, Step 2 and
                // MaxValue 10, the sum 11 exceeds 10, so Value becomes 10. With the default Step
                // of 0, a tap leaves Value unchanged.
                if (Value + Step <= MaxValue)
                {
                    Value+=Step;
                }
                else
                {
                    Value = MaxValue;
                }

                // Runs after Value is updated and passes the control as the parameter, so the
                // command sees the new value.
                UpPressedCommand?.Execute(this);
            }

            // The lower box starts at the down triangle's base and reaches one height down to its
            // apex. The two boxes lie 2 × offset apart, so one tap cannot hit both.
            if (GraphicalHelper.IsPointInRect(new Rectangle(leftTopPointDownTri.X, leftTopPointDownTri.Y, (triangleWidthPx*2), triangleHeightPx), touchedPositionPxBasedOnPlatform))
            {
                if (Value - Step >= MinVale)
                {
                    Value-=Step;
                }
                else
                {
                    Value = MinVale;
                }

                DownPressedCommand?.Execute(this);
            }
        }

        public static readonly BindableProperty UpPressedCommandProperty = BindableProperty.Create(
            nameof(UpPressedCommand),
            returnType: typeof(Command),
            declaringType: typeof(Pt41UpDownElement),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: null
            );
        
        public static readonly BindableProperty DownPressedCommandProperty = BindableProperty.Create(
            nameof(DownPressedCommand),
            returnType: typeof(Command),
            declaringType: typeof(Pt41UpDownElement),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: null
        );
        
        /// <summary>
        /// Two-way by default, so each step writes the new number back to a bound source.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(
            nameof(Value),
            returnType: typeof(double),
            declaringType: typeof(Pt41UpDownElement),
            defaultBindingMode: BindingMode.TwoWay,
            defaultValue:default(double),
            propertyChanged: null
        );
        
        public static readonly BindableProperty StepProperty = BindableProperty.Create(
            nameof(Step),
            returnType: typeof(double),
            declaringType: typeof(Pt41UpDownElement),
            defaultBindingMode: BindingMode.OneWay,
            defaultValue:default(double),
            propertyChanged: null
        );
        
        public static readonly BindableProperty MinValeProperty = BindableProperty.Create(
            nameof(MinVale),
            returnType: typeof(double),
            declaringType: typeof(Pt41UpDownElement),
            defaultBindingMode: BindingMode.OneWay,
            defaultValue:default(double),
            propertyChanged: null
        );
        
        public static readonly BindableProperty MaxValueProperty = BindableProperty.Create(
            nameof(MaxValue),
            returnType: typeof(double),
            declaringType: typeof(Pt41UpDownElement),
            defaultBindingMode: BindingMode.OneWay,
            defaultValue:default(double),
            propertyChanged: null
        );
        
        public static readonly BindableProperty TopTriangleColorProperty = BindableProperty.Create(
            nameof(TopTriangleColor),
            returnType: typeof(Color),
            declaringType: typeof(Pt41UpDownElement),
            defaultBindingMode: BindingMode.OneWay,
            defaultValue:default(Color),
            propertyChanged: null
        );
        
        public static readonly BindableProperty DownTriangleColorProperty = BindableProperty.Create(
            nameof(DownTriangleColor),
            returnType: typeof(Color),
            declaringType: typeof(Pt41UpDownElement),
            defaultBindingMode: BindingMode.OneWay,
            defaultValue:default(Color),
            propertyChanged: null
        );

        
        public Command UpPressedCommand
        {
            get => (Command) GetValue(UpPressedCommandProperty);
            set => SetValue(UpPressedCommandProperty, value);
        }

        public Command DownPressedCommand
        {
            get => (Command) GetValue(DownPressedCommandProperty);
            set => SetValue(DownPressedCommandProperty, value);
        }

        public double Value
        {
            get => (double) GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public double Step
        {
            get => (double) GetValue(StepProperty);
            set => SetValue(StepProperty, value);
        }

        public double MinVale
        {
            get => (double) GetValue(MinValeProperty);
            set => SetValue(MinValeProperty, value);
        }

        public double MaxValue
        {
            get => (double) GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }
        public Color TopTriangleColor
        {
            get => (Color) GetValue(TopTriangleColorProperty);
            set => SetValue(TopTriangleColorProperty, value);
        }

        public Color DownTriangleColor
        {
            get => (Color) GetValue(DownTriangleColorProperty);
            set => SetValue(DownTriangleColorProperty, value);
        }

        private void OnPaint(object sender, SKPaintSurfaceEventArgs e)
        {
            e.Surface.Canvas.Clear();
            
            // Example with ratio 2 and Height 100: HeightPx is 200, the offset is 44 px and the
            // height is 48 px. The upper base is at y 56 with its apex at 8, and the lower base is
            // at 144 with its apex at 192.
            float triangleYTopSidePx = (float)(HeightPx / 2 - trianglesOffsetPx);
            float triangleYTopPx = (float)(HeightPx / 2 - trianglesOffsetPx - triangleHeightPx);
            float triangleYDownSidePx = (float)(HeightPx / 2 + trianglesOffsetPx);
            float triangleYDownPx = (float)(HeightPx / 2 + trianglesOffsetPx + triangleHeightPx);
            
            float widthCenterPx = (float)(WidthPx / 2);
            // Both triangles span from the centre minus the half-width to the centre plus the
            // half-width. With WidthPx 96 and a 48 px half-width, that is 0 to 96.
            float triangleLeftPx = widthCenterPx - triangleWidthPx;
            float triangleRightPx = widthCenterPx + triangleWidthPx;
            
            //High triangle
            leftBottomPointHighTri = new SKPoint(triangleLeftPx, triangleYTopSidePx);
            SKPoint rightBottomPointHighTri = new SKPoint(triangleRightPx, triangleYTopSidePx);
            SKPoint topPointtHighTri = new SKPoint(widthCenterPx, triangleYTopPx);
            
            SKPaint topTriangle = new SKPaint {IsAntialias = true, Color = TopTriangleColor.ToSKColor()};

            // Not a vertex: this is the top-left of the upper bounding box, stored for
            // hit-testing.
            leftTopPointHighTri = new SKPoint(triangleLeftPx, triangleYTopPx);
            SKPath trianglePathHigh =
                GraphicalHelper.GetTrianglePath(leftBottomPointHighTri, rightBottomPointHighTri, topPointtHighTri);
            e.Surface.Canvas.DrawPath(trianglePathHigh, topTriangle);
            
            
            //Low triangle (revert Y axes)
             leftTopPointDownTri = new SKPoint(triangleLeftPx, triangleYDownSidePx);
            SKPoint rightTopPoingDownTri = new SKPoint(triangleRightPx, triangleYDownSidePx);
            SKPoint bottomPointtDownTri = new SKPoint(widthCenterPx, triangleYDownPx);
            
            SKPaint bottomTriangle = new SKPaint {IsAntialias = true, Color = DownTriangleColor.ToSKColor()};
            SKPath trianglePathDown =
                GraphicalHelper.GetTrianglePath(leftTopPointDownTri, rightTopPoingDownTri, bottomPointtDownTri);
            e.Surface.Canvas.DrawPath(trianglePathDown, bottomTriangle);
            
            // The overlay is sized from e.Info, the surface's pixel size, and drawn last so it
            // covers both triangles.
            if (!this.IsEnabled)
            {
                GraphicalHelper.DrawDisableForeground(e.Info.Width, e.Info.Height, surfaceCanvas: e.Surface.Canvas);
            }
        }

        /// <summary>
        /// Always requests 48 by 92 DIU, whatever the constraints. That is twice the half-width
        /// across, and two heights plus two offsets down, so in DIU the apexes land exactly on the
        /// top and bottom edges.
        /// </summary>
        protected override SizeRequest OnMeasure( double widthConstraint, double heightConstraint)
        {
            return  new SizeRequest(new Size(triangleWidthDiu *2, (triangleHeightDiu + triangleOffsetDiu) * 2));
        }
    }
}
