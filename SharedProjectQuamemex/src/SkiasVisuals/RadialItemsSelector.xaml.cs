/*
 * Draws a pill-shaped selector on a SkiaSharp canvas and lets a tap pick one of its segments. It
 * has two segments, or three when CenterText is non-empty. Bindable properties carry the texts,
 * colors and three selection flags, and a flag change from a binding or from the control repaints
 * canvasView. OnPaint converts Width and Height to pixels with a ratio from GraphicalHelper and
 * lays out the shapes and text from them. ElementTapped maps the touch x to a segment, sets the
 * flags and runs StateChangedCommand when the selected index changes. With no center text, the
 * left and right setters keep those two flags opposite.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.SkiasVisuals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RadialItemsSelector : ViewGesturesTranslateXOnly
    {
        public static readonly BindableProperty LeftTextProperty = BindableProperty.Create(nameof(LeftText), typeof(string), typeof(RadialItemsSelector), default(string), BindingMode.TwoWay);
        public static readonly BindableProperty RightTextProperty = BindableProperty.Create(nameof(RightText), typeof(string), typeof(RadialItemsSelector), default(string), BindingMode.TwoWay);
        public static readonly BindableProperty CenterTextProperty = BindableProperty.Create(nameof(CenterText), typeof(string), typeof(RadialItemsSelector), default(string), BindingMode.TwoWay);
        public static readonly BindableProperty OffBackgroundColorProperty = BindableProperty.Create(nameof(OffBackgroundColor), typeof(Color), typeof(RadialItemsSelector), default(Color), BindingMode.TwoWay);
        public static readonly BindableProperty OnBackgroundColorProperty = BindableProperty.Create(nameof(OnBackgroundColor), typeof(Color), typeof(RadialItemsSelector), default(Color), BindingMode.TwoWay);
        public static readonly BindableProperty StrokeColorProperty = BindableProperty.Create(nameof(StrokeColor), typeof(Color), typeof(RadialItemsSelector), default(Color), BindingMode.TwoWay);
        /// <summary>
        /// Left defaults to true and the other two flags to false, so a new control shows left
        /// selected. OneWayToSource pushes the control's flags out to the bound source. The
        /// callback routes through the CLR setter so the left/right coupling also applies to values
        /// set by a binding.
        /// </summary>
        public static readonly BindableProperty IsLeftSelectedProperty =
            BindableProperty.Create(nameof(IsLeftSelected), typeof(bool), typeof(RadialItemsSelector), defaultValue: true, defaultBindingMode: BindingMode.OneWayToSource,
                propertyChanged: (bindable, value, newValue) =>
                {
                    RadialItemsSelector element = (RadialItemsSelector)bindable;
                    element.IsLeftSelected = (bool)newValue;
                    GraphicalExtensionMethods.MyInvalidateSurface(element.canvasView);
                });
        /// <summary>
        /// No coupling applies here; the callback only stores the value through the setter and
        /// repaints.
        /// </summary>
        public static readonly BindableProperty IsCenterSelectedProperty =
            BindableProperty.Create(nameof(IsCenterSelected), typeof(bool), typeof(RadialItemsSelector), defaultValue: false, defaultBindingMode: BindingMode.OneWayToSource,
                propertyChanged: (bindable, value, newValue) =>
                {
                    RadialItemsSelector element = (RadialItemsSelector)bindable;
                    element.IsCenterSelected = (bool)newValue;
                    GraphicalExtensionMethods.MyInvalidateSurface(element.canvasView);
                });
        /// <summary>
        /// Routing through the setter also flips IsLeftSelected when there is no center text.
        /// </summary>
        public static readonly BindableProperty IsRightSelectedProperty =
            BindableProperty.Create(nameof(IsRightSelected), typeof(bool), typeof(RadialItemsSelector), defaultValue: false, defaultBindingMode: BindingMode.OneWayToSource,
                propertyChanged: (bindable, value, newValue) =>
                {
                    RadialItemsSelector element = (RadialItemsSelector)bindable;
                    element.IsRightSelected = (bool)newValue;
                    GraphicalExtensionMethods.MyInvalidateSurface(element.canvasView);
                });
        public static readonly BindableProperty TextOffsetVerticalProperty = BindableProperty.Create(nameof(TextOffsetVertical), typeof(double), typeof(RadialItemsSelector), default(double), BindingMode.TwoWay);
        public static readonly BindableProperty OnTextColorProperty = BindableProperty.Create(nameof(OnTextColor), typeof(Color), typeof(RadialItemsSelector), default(Color), BindingMode.TwoWay);
        public static readonly BindableProperty StateChangedCommandProperty = BindableProperty.Create(nameof(StateChangedCommand), typeof(Command), typeof(RadialItemsSelector), default(Command), BindingMode.TwoWay);
        public static readonly BindableProperty OffTextColorProperty = BindableProperty.Create(nameof(OffTextColor), typeof(Color), typeof(RadialItemsSelector), default(Color), BindingMode.TwoWay);

        private const double CyrcleRadiusDiu = 16;
        private const double TextMarginDiu = 10;
        private const double StrokeThicknessDiu = 2;

        /// <summary>
        /// Read at construction and again at every paint; ElementTapped uses whatever value the
        /// last paint left.
        /// </summary>
        private double _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();
        private int _textMarginIncrement;
        /// <summary>
        /// Mirrors the last value the IsLeftSelected setter accepted, starting true to match the
        /// property default. Because it is updated before SetValue, the re-entrant call from the
        /// property callback and from the IsRightSelected setter finds the value unchanged and
        /// returns.
        /// </summary>
        private bool _isLeftSelectedLast = true;

        public RadialItemsSelector()
        {
            InitializeComponent();

            // Repaints when IsEnabled changes so the disabled overlay drawn at the end of OnPaint
            // appears or goes away; it does nothing while canvasView is null.
            PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == IsEnabledProperty.PropertyName && canvasView != null)
                {
                    canvasView.MyInvalidateSurface();
                }
            };
        }

        /// <summary>
        /// Half the pixel height, so the rounded ends span the full height; e.g. Height 36 at ratio
        /// 1 gives 18.
        /// </summary>
        private double CircleRadiusPx { get { return (float)(HeightPx / 2); } }
        private double TextOffsetVerticalPx { get { return TextOffsetVertical * _compressRatioToDiu; } }
        private double HeightPx { get { return Height * _compressRatioToDiu; } }
        private double WidthtPx { get { return Width * _compressRatioToDiu; } }
        private double TextMarginPx { get { return (TextMarginDiu + _textMarginIncrement) * _compressRatioToDiu; } }
        private double StrokeThicknessPx { get { return StrokeThicknessDiu * _compressRatioToDiu; } }
        private void OnPaint(object sender, SKPaintSurfaceEventArgs e)
        {

            // Refreshed on each paint so every size below uses the current ratio.
            _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();
            e.Surface.Canvas.Clear();
            // The x of the left end circle's center, inset by the stroke width beyond the radius
            // so the outline stays inside the canvas.
            var circleRadiusNegativeMarginPx = CircleRadiusPx + StrokeThicknessPx;
            SKPath leftHalfOvalPath = null;
            SKPath rightHalfOvalPath = null;
            Rectangle centerRectangle = new Rectangle();

            if (string.IsNullOrEmpty(CenterText))
            {
                // Two segments, e.g. W=300, H=36, stroke 2: R=18, inset 20,
                // smaller=(300-40)/2=130; the left center is at x 20 and the right one at x
                // 300-18-2=280.
                var smaller = (WidthtPx - (2 * circleRadiusNegativeMarginPx)) / 2;
                leftHalfOvalPath = GraphicalHelper.GetHalfOvalPath(20, circleRadiusNegativeMarginPx, (float)(HeightPx / 2), CircleRadiusPx, smaller, true);
                var x = WidthtPx - CircleRadiusPx - StrokeThicknessPx;
                rightHalfOvalPath = GraphicalHelper.GetHalfOvalPath(20, x, (float)(HeightPx / 2), CircleRadiusPx, smaller, false);
            }
            else
            {
                // Three segments, with the same numbers: smaller=100-18=82, and the center
                // rectangle covers x 100 to 200 at full height.
                var smaller = (WidthtPx / 3) - (HeightPx / 2);
                leftHalfOvalPath = GraphicalHelper.GetHalfOvalPath(20, circleRadiusNegativeMarginPx, (float)(HeightPx / 2), CircleRadiusPx, smaller, true);
                var x = WidthtPx - CircleRadiusPx - StrokeThicknessPx;
                rightHalfOvalPath = GraphicalHelper.GetHalfOvalPath(20, x, (float)(HeightPx / 2), CircleRadiusPx, smaller, false);
                centerRectangle = new Rectangle((WidthtPx / 3), 0, (WidthtPx / 3), HeightPx);
            }

            var leftPaint = new SKPaint
            {
                IsAntialias = true,
                Color = IsLeftSelected ? OnBackgroundColor.ToSKColor() : OffBackgroundColor.ToSKColor()
            };

            var rightPaint = new SKPaint
            {
                IsAntialias = true,
                Color = IsRightSelected ? OnBackgroundColor.ToSKColor() : OffBackgroundColor.ToSKColor()
            };

            var centerPaint = new SKPaint
            {
                IsAntialias = true,
                Color = IsCenterSelected ? OnBackgroundColor.ToSKColor() : OffBackgroundColor.ToSKColor()
            };

            var strokePaint = new SKPaint
            {
                IsAntialias = true,
                IsStroke = true,
                StrokeWidth = (float)StrokeThicknessPx,
                Color = StrokeColor.ToSKColor()
            };

            // Fills are drawn before strokes so both outlines sit on top. The center rectangle is
            // filled and stroked afterwards, over anything the half-ovals put in its area.
            e.Surface.Canvas.DrawPath(leftHalfOvalPath,leftPaint);
            e.Surface.Canvas.DrawPath(rightHalfOvalPath, rightPaint);
            e.Surface.Canvas.DrawPath(leftHalfOvalPath, strokePaint);
            e.Surface.Canvas.DrawPath(rightHalfOvalPath, strokePaint);

            if (!string.IsNullOrEmpty(CenterText))
            {
                e.Surface.Canvas.DrawRect(centerRectangle.ToSKRect(), centerPaint);
                e.Surface.Canvas.DrawRect(centerRectangle.ToSKRect(), strokePaint);
            }

            // Text boxes with W=300, stroke 2 and offset 0: two segments give left x=20, width
            // 130, y=2, height 32, and right from x=151. Three segments give width 80, center from
            // x=100 and right from about x=202. The left width is reused for the right and center
            // boxes.
            var leftTextStartXpx = circleRadiusNegativeMarginPx;
            var leftTextWidthtPx = string.IsNullOrEmpty(CenterText) ? (WidthtPx / 2) - circleRadiusNegativeMarginPx : (WidthtPx / 3) - circleRadiusNegativeMarginPx;
            var textHeighttPx = HeightPx - (2 * StrokeThicknessPx) - (2 * TextOffsetVerticalPx);
            var rightTextStartXpx = string.IsNullOrEmpty(CenterText) ? (WidthtPx / 2) + StrokeThicknessPx /2 : WidthtPx * 0.6666 + StrokeThicknessPx;
            var textStartYpx = StrokeThicknessPx + TextOffsetVerticalPx;
            // Left text aligns to the start, right to the end and center to the middle, all
            // vertically centered; each color follows its own segment's flag.
            GraphicalHelper.DrawTextInRect(new Rectangle(leftTextStartXpx, textStartYpx, leftTextWidthtPx, textHeighttPx), LeftText, IsLeftSelected ? OnTextColor : OffTextColor, e.Surface.Canvas,
                TextAlignment.Start, TextAlignment.Center);
            GraphicalHelper.DrawTextInRect(new Rectangle(rightTextStartXpx, textStartYpx, leftTextWidthtPx, textHeighttPx), RightText, IsRightSelected ? OnTextColor : OffTextColor, e.Surface.Canvas,
                TextAlignment.End, TextAlignment.Center);
            if (!string.IsNullOrEmpty(CenterText))
            {
                GraphicalHelper.DrawTextInRect(new Rectangle(centerRectangle.X, textStartYpx, leftTextWidthtPx, textHeighttPx), CenterText, IsCenterSelected ? OnTextColor : OffTextColor, e.Surface.Canvas,
                    TextAlignment.Center, TextAlignment.Center);
            }

            // Drawn last so the disabled overlay covers everything painted above.
            if (!IsEnabled)
            {
                GraphicalHelper.DrawDisableForeground(e.Info.Width, e.Info.Width, e.Surface.Canvas);
            }
        }

        /// <summary>
        /// Always asks for the whole offered width and a fixed height of 36, whatever the height
        /// constraint.
        /// </summary>
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(widthConstraint, 36));
        }

        public string LeftText
        {
            get { return (string)GetValue(LeftTextProperty); }
            set { SetValue(LeftTextProperty, value); }
        }
        public string RightText
        {
            get { return (string)GetValue(RightTextProperty); }
            set { SetValue(RightTextProperty, value); }
        }
        public string CenterText
        {
            get { return (string)GetValue(CenterTextProperty); }
            set { SetValue(CenterTextProperty, value); }
        }

        public Color OffBackgroundColor
        {
            get { return (Color)GetValue(OffBackgroundColorProperty); }
            set { SetValue(OffBackgroundColorProperty, value); }
        }
        public Color OnBackgroundColor
        {
            get { return (Color)GetValue(OnBackgroundColorProperty); }
            set { SetValue(OnBackgroundColorProperty, value); }
        }
        public Color StrokeColor
        {
            get { return (Color)GetValue(StrokeColorProperty); }
            set { SetValue(StrokeColorProperty, value); }
        }
        public bool IsCenterSelected
        {
            get { return (bool)GetValue(IsCenterSelectedProperty); }
            set { SetValue(IsCenterSelectedProperty, value); }
        }
        public bool IsRightSelected
        {
            get { return (bool)GetValue(IsRightSelectedProperty); }
            set
            {
                // Stores the value first, then without center text sets left to the opposite. The
                // left setter calls back here with the same value, and its own guard ends the
                // exchange; e.g. right=true sets left=false, which sets right=true again and
                // stops.
                SetValue(IsRightSelectedProperty, value);
                if (string.IsNullOrEmpty(CenterText))
                {
                    IsLeftSelected = !value;
                }
            }
        }
        public bool IsLeftSelected
        {
            get { return (bool)GetValue(IsLeftSelectedProperty); }
            set
            {
                // Ignores a value equal to the last accepted one. This stops the loop between the
                // two setters and the property-changed callback.
                if (_isLeftSelectedLast != value)
                {
                    _isLeftSelectedLast = value;
                    SetValue(IsLeftSelectedProperty, value);
                    if (string.IsNullOrEmpty(CenterText))
                    {
                        IsRightSelected = !value;
                    }
                }
            }
        }
        public double TextOffsetVertical
        {
            get { return (double)GetValue(TextOffsetVerticalProperty); }
            set { SetValue(TextOffsetVerticalProperty, value); }
        }
        public Color OnTextColor
        {
            get { return (Color)GetValue(OnTextColorProperty); }
            set { SetValue(OnTextColorProperty, value); }
        }
        public Command StateChangedCommand
        {
            get { return (Command)GetValue(StateChangedCommandProperty); }
            set { SetValue(StateChangedCommandProperty, value); }
        }
        public Color OffTextColor
        {
            get { return (Color)GetValue(OffTextColorProperty); }
            set { SetValue(OffTextColorProperty, value); }
        }


        /// <summary>
        /// Does nothing while disabled. The touch point is converted to pixels with the ratio from
        /// the last paint and compared with the same pixel width OnPaint used.
        /// </summary>
        void ElementTapped(object sender, PositionEventArgs e)
        {
            if (!IsEnabled)
            {
                return;
            }
            var touchePosition = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.PositionX, e.PositionY, _compressRatioToDiu);
            var touchedXpx = touchePosition.X;
            // Captured before any flag changes so the command fires only on a real change.
            var currentSelectedIndex = GetSelectedIndex();
            if (string.IsNullOrEmpty(CenterText))
            {
                // Each assignment also drives the opposite flag through the coupling, and the
                // second agrees with the first for any x off the midpoint; e.g. x=50 of 300 leaves
                // left true and right false.
                IsLeftSelected = touchedXpx < (WidthtPx / 2);
                IsRightSelected = touchedXpx > (WidthtPx / 2);
            }
            else
            {
                // With a center segment there is no coupling, so all three flags are set
                // independently. With W=300, x below 100 picks left, x between 100 and 199.8 picks
                // center, and x above 199.8 picks right.
                IsLeftSelected = touchedXpx < (WidthtPx / 3);
                IsCenterSelected = touchedXpx > (WidthtPx / 3) && touchedXpx < (WidthtPx * 0.666);
                IsRightSelected = touchedXpx > (WidthtPx * 0.666);
            }
            var newSelectedIndex = GetSelectedIndex();
            // A repeat tap on the selected segment does not run the command; the control itself is
            // passed as both the CanExecute and Execute parameter.
            if (currentSelectedIndex != newSelectedIndex && StateChangedCommand != null && StateChangedCommand.CanExecute(this))
            {
                StateChangedCommand.Execute(this);
            }
            // Repaints on every accepted tap, whether or not the selection changed.
            canvasView.MyInvalidateSurface();
        }

        /// <summary>
        /// Left is checked first, so it wins if both side flags are set. Anything that is neither
        /// left nor right maps to 2, which covers center selected and nothing selected.
        /// </summary>
        private int GetSelectedIndex()
        {
            if (IsLeftSelected)
            {
                return 0;
            }
            else if (IsRightSelected)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }
    }
}
