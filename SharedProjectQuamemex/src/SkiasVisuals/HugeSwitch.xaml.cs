/*
 * Draws a toggle switch with SkiaSharp: a rounded bar with a circle that sits at its left end when
 * off and at its right end when on. Bindable properties hold sizes in device-independent units.
 * The pixel properties convert those sizes with a ratio read once from GraphicalHelper, and they
 * add a share of ParentHeight scaled by HeightToParentCoeficient. OnMeasure requests a size from
 * the unit values, PaintSurface draws from the pixel values, and ElementTapped flips IsOn. The tap
 * test depends on _elementStart, which only PaintSurface sets, so a tap before the first paint is
 * tested against 0.
 */
using System;
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.SkiasVisuals {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HugeSwitch : ViewGesturesTranslateXOnly
    {
		/// <summary>
		/// Written by OnMeasure and read only there, just before it is returned as the requested
		/// width.
		/// </summary>
		float _computedWidhtDiu;
		/// <summary>
		/// The unit-to-pixel ratio is read once when the control is created and is used by every
		/// *Px property. _elementStart is the bar's starting X in pixels, shared from PaintSurface
		/// to ElementTapped.
		/// </summary>
		double
            _compresRatioToDiu = GraphicalHelper.GetDiuToPixelRatio(),
            _elementStart;
        /// <summary>
        /// The change callback is empty, so changing ParentHeight does not trigger a redraw. Only
        /// IsOn and IsEnabled changes invalidate the canvas in this class.
        /// </summary>
        public static readonly BindableProperty ParentHeightProperty = BindableProperty.Create(
            propertyName: nameof(ParentHeight),
            returnType: typeof(double),
            declaringType: typeof(HugeSwitch),
            defaultValue: (double)0,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, value, newValue) => {
            });
        public static readonly BindableProperty TextHeightProperty = BindableProperty.Create(
            propertyName: nameof(TextHeight),
            returnType: typeof(double),
            declaringType: typeof(HugeSwitch),
            defaultValue: (double)0,
            defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty HeightToParentCoeficientProperty = BindableProperty.Create(
            propertyName: nameof(HeightToParentCoeficient),
            returnType: typeof(double),
            declaringType: typeof(HugeSwitch),
            defaultValue: (double)0,
            defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty OffColorProperty = BindableProperty.Create(
            propertyName: nameof(OffColor),
            returnType: typeof(Color),
            declaringType: typeof(HugeSwitch),
            defaultValue: default(Color),
            defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty OnColorProperty = BindableProperty.Create(
            propertyName: nameof(OnColorProperty),
            returnType: typeof(Color),
            declaringType: typeof(HugeSwitch),
            defaultValue: default(Color),
            defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty StrokeColorProperty = BindableProperty.Create(
            propertyName: nameof(StrokeColor),
            returnType: typeof(Color),
            declaringType: typeof(HugeSwitch),
            defaultValue: default(Color),
            defaultBindingMode: BindingMode.TwoWay);
		public static readonly BindableProperty StateChangedCommandProperty = BindableProperty.Create(
			propertyName: nameof(StateChangedCommand),
			returnType: typeof(Command),
            declaringType: typeof(HugeSwitch),
			defaultValue: null,
			defaultBindingMode: BindingMode.TwoWay);
		/// <summary>
		/// When IsOn changes through a binding rather than the CLR setter, the callback's
		/// reassignment finds the value already stored. The setter then sees no change, so
		/// StateChangedCommand is not executed for that change.
		/// </summary>
		public static readonly BindableProperty IsOnProperty = BindableProperty.Create(
			propertyName: nameof(IsOn),
			returnType: typeof(bool),
            declaringType: typeof(HugeSwitch),
			defaultValue: false,
			defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, value, newValue) => {
				var sw = (HugeSwitch)bindable;
				sw.IsOn = (bool)newValue;
                // The null check covers changes that arrive before the XAML-created canvas exists.
                if (sw.canvasElement != null) { sw.canvasElement.MyInvalidateSurface(); }
            });
        public static readonly BindableProperty CircleColorProperty = BindableProperty.Create(
            propertyName: nameof(CircleColor),
            returnType: typeof(Color),
            declaringType: typeof(HugeSwitch),
            defaultValue: default(Color),
            defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty ShouldDrawTextsProperty = BindableProperty.Create(
            propertyName: nameof(ShouldDrawTexts),
			returnType: typeof(bool),
			declaringType: typeof(HugeSwitch),
			defaultValue: false,
			defaultBindingMode: BindingMode.TwoWay);
		public static readonly BindableProperty BarHeightProperty = BindableProperty.Create(
            propertyName: nameof(BarHeight),
            returnType: typeof(double),
            declaringType: typeof(HugeSwitch),
            defaultValue: (double)0,
            defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty MinTextsMarginVerticalProperty = BindableProperty.Create(
            propertyName: nameof(MinTextsMarginVertical),
            returnType: typeof(double),
            declaringType: typeof(HugeSwitch),
            defaultValue: (double)0,
            defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty TextsMarginHorizontalProperty = BindableProperty.Create(
            propertyName: nameof(TextsMarginHorizontal),
            returnType: typeof(double),
            declaringType: typeof(HugeSwitch),
            defaultValue: (double)0,
            defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty BodyLengthProperty = BindableProperty.Create(
            propertyName: nameof(BodyLength),
            returnType: typeof(double),
            declaringType: typeof(HugeSwitch),
            defaultValue: (double)0,
            defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty CircleRadiusProperty = BindableProperty.Create(
            propertyName: nameof(CircleRadius),
            returnType: typeof(double),
            declaringType: typeof(HugeSwitch),
            defaultValue: (double)0,
            defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty StrokeThicknessProperty = BindableProperty.Create(
            propertyName: nameof(StrokeThickness),
            returnType: typeof(double),
            declaringType: typeof(HugeSwitch),
            defaultValue: (double)0,
            defaultBindingMode: BindingMode.TwoWay);
        /// <summary>
        /// Width and Height are in device-independent units; multiplying by the ratio gives canvas
        /// pixels.
        /// </summary>
        double WidthPx {get { return _compresRatioToDiu * Width; }}
        double HeightPx {get { return _compresRatioToDiu * Height; }}
        public double ParentHeight {
            get { return (double)GetValue(ParentHeightProperty); }
            set { SetValue(ParentHeightProperty, value); }
        }
        public double TextHeight {
            get { return (double)GetValue(TextHeightProperty); }
            set { SetValue(TextHeightProperty, value); }
        }
        public double HeightToParentCoeficient {
            get { return (double)GetValue(HeightToParentCoeficientProperty); }
            set { SetValue(HeightToParentCoeficientProperty, value); }
        }
        public Color OffColor {
            get { return (Color)GetValue(OffColorProperty); }
            set { SetValue(OffColorProperty, value); }
        }
        public Color OnColor {
            get { return (Color)GetValue(OnColorProperty); }
            set { SetValue(OnColorProperty, value); }
        }
		public Command StateChangedCommand {
			get { return (Command)GetValue(StateChangedCommandProperty); }
			set { SetValue(StateChangedCommandProperty, value); }
		}
        public Color StrokeColor {
            get { return (Color)GetValue(StrokeColorProperty); }
            set { SetValue(StrokeColorProperty, value); }
        }
        public bool IsOn {
			get { return (bool)GetValue(IsOnProperty); }
            set {
				bool oldValue = IsOn;
                SetValue(IsOnProperty, value);
                // The old value is read before SetValue, so the command runs only on a real
                // change, after the new value is stored, and receives the switch itself as its
                // parameter.
                if (oldValue != value && StateChangedCommand != null) {StateChangedCommand.Execute(this);}
            }
        }
        public Color CircleColor {
            get { return (Color)GetValue(CircleColorProperty); }
            set { SetValue(CircleColorProperty, value); }
        }
        public bool ShouldDrawTexts {
			get { return (bool)GetValue(ShouldDrawTextsProperty); }
			set { SetValue(ShouldDrawTextsProperty, value); }
		}
        public double BarHeight {
            get { return (double)GetValue(BarHeightProperty); }
            set { SetValue(BarHeightProperty, value); }
        }
        public double MinTextsMarginVertical {
            get { return (double)GetValue(MinTextsMarginVerticalProperty); }
            set { SetValue(MinTextsMarginVerticalProperty, value); }
        }
        public double TextsMarginHorizontal {
            get { return (double)GetValue(TextsMarginHorizontalProperty); }
            set { SetValue(TextsMarginHorizontalProperty, value); }
        }
        public double BodyLength {
            get { return (double)GetValue(BodyLengthProperty); }
            set { SetValue(BodyLengthProperty, value); }
        }
        public double CircleRadius {
            get { return (double)GetValue(CircleRadiusProperty); }
            set { SetValue(CircleRadiusProperty, value); }
        }
        public double StrokeThickness {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }
        /// <summary>
        /// The parent-height share is added before scaling. For example, BarHeight 10, ParentHeight
        /// 100, coefficient 0.2 and ratio 2 give (10 + 20) × 2 = 60 px.
        /// </summary>
        float BarHeightPx {get { return (float)((BarHeight + ParentHeight * HeightToParentCoeficient) * _compresRatioToDiu); }}
        /// <summary>
        /// The radius gets half the parent-height share that the bar gets, so a circle of radius
        /// BarHeight/2 keeps matching the bar's half height as ParentHeight grows.
        /// </summary>
        double CircleRadiusPx {get {return (CircleRadius + ParentHeight/2* HeightToParentCoeficient) * _compresRatioToDiu;}}
        double StrokeThicknessPx {get {return StrokeThickness * _compresRatioToDiu;}}
		public double BodyLengthPx {
			get { return BodyLength * _compresRatioToDiu; }
		}
		public double MinTextsMarginVerticalPx {
			get { return MinTextsMarginVertical * _compresRatioToDiu; }
		}

        public HugeSwitch() {
            InitializeComponent();
            PropertyChanged += (sender, args) => {
				// PaintSurface draws the disabled overlay, so an IsEnabled change needs a repaint
				// to show or hide it.
				if (args.PropertyName == IsEnabledProperty.PropertyName && canvasElement != null) {
                    canvasElement.MyInvalidateSurface();
                }
            };
        }
        void PaintSurface(object sender, SKPaintSurfaceEventArgs e) {
			// The offset comes from the alignment, the control's pixel width and the switch's full
			// pixel length (body, bar height and both strokes). It is then added to the X
			// positions of both the bar and the circle.
			double verticalOffsetPx = GraphicalHelper.GetVerticalOffset(this.VerticalOptions.Alignment, WidthPx, BodyLengthPx + BarHeightPx + StrokeThicknessPx*2, 0);
            // Without clearing, the circle drawn at the other end in the previous frame would stay
            // visible after a toggle.
            e.Surface.Canvas.Clear();
            
            // Stored for ElementTapped, which uses it as the left edge of the tap area.
            _elementStart = StrokeThicknessPx + verticalOffsetPx;
            double circleVertPosition = _elementStart + BarHeightPx/2f;
            // The vertical centre is the larger of the circle radius and the half bar plus stroke.
            // This keeps both the circle and the stroked bar from being cut off at the top edge.
            double circleYPos = Math.Max(CircleRadiusPx, BarHeightPx/2f + StrokeThicknessPx);
            
			SKPath path = GraphicalHelper.GetOvalPath(15, circleVertPosition, circleYPos, BarHeightPx/2f, BodyLengthPx);
            SKPaint barStroke = new SKPaint {
                IsAntialias = true,
                Color = StrokeColor.ToSKColor(),
                IsStroke = true,
                StrokeWidth = (float)StrokeThicknessPx
            };
			// The stroke is drawn before the fill, so the fill covers the inner half of the
			// stroke. Only the outer half stays visible as an outline.
			e.Surface.Canvas.DrawPath(path, barStroke);
            SKPaint bar = new SKPaint {
                IsAntialias = true,
                Color = IsOn ? OnColor.ToSKColor() : OffColor.ToSKColor(),
            };
            e.Surface.Canvas.DrawPath(path, bar);
            SKPaint circle = new SKPaint { Color = CircleColor.ToSKColor(), IsAntialias = true };
            // When on, the circle touches the bar's right end; when off, its left end. For
            // example, offset 0, body 100, bar 40, stroke 2 and radius 20 put it at X 122 when on
            // and X 22 when off, a travel of body + bar − 2 × radius = 100.
            float circleXPos = IsOn ? (float)(verticalOffsetPx + BodyLengthPx + BarHeightPx + StrokeThicknessPx - CircleRadiusPx) : (float)(verticalOffsetPx + CircleRadiusPx + StrokeThicknessPx);
            // circleYPos is already at least the radius, so the Max leaves it unchanged.
            e.Surface.Canvas.DrawCircle( circleXPos, (float)Math.Max(CircleRadiusPx, circleYPos), (float)CircleRadiusPx, circle);
            // The overlay is drawn last so it covers the bar and the circle.
            if (!IsEnabled) { GraphicalHelper.DrawDisableForeground(e.Info.Width, e.Info.Width, e.Surface.Canvas); }
        }

        /// <summary>
        /// Both constraints are ignored, so the request depends only on the bindable sizes. For
        /// example, BarHeight 20, BodyLength 50, stroke 1, radius 12 and ParentHeight 0 request 72
        /// × max(24, 22) = 72 × 24.
        /// </summary>
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint) {
            double computedWidthBasedOnHeightBasedOnCircle = BarHeight + BodyLength + 2 * StrokeThickness;
			_computedWidhtDiu = (float)computedWidthBasedOnHeightBasedOnCircle;
            double computedHeight = Math.Max(2 * CircleRadius, StrokeThickness * 2 + BarHeight);
            // This adds the same parent-height share that BarHeightPx includes, so the measured
            // height grows with the drawn bar.
            computedHeight += (ParentHeight * HeightToParentCoeficient);
            return new SizeRequest(new Size(_computedWidhtDiu, computedHeight));
        }
		void ElementTapped(object sender, PositionEventArgs e) {
            if (!IsEnabled) { return; }
            // Converts the event position into canvas pixels so it can be compared with
            // _elementStart.
            Point touchedP = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.PositionX, e.PositionY, _compresRatioToDiu);
			// Only X is tested, so a tap at any height counts. The area spans the body plus the
			// control's full pixel height, starting at the stored bar start.
			if (touchedP.X >= _elementStart && touchedP.X < _elementStart + BodyLengthPx + HeightPx) {
				IsOn = !IsOn;
				canvasElement.MyInvalidateSurface();
			}
		}
    }
}
