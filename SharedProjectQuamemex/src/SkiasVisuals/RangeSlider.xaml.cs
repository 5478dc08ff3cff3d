/*
 * Draws a two-handle range slider with SkiaSharp and keeps two bindable values, LowValue and
 * HighValue, in step with the handles' pixel positions. Values become pixels through
 * GetDistanceFromValue, and pixels become values through GetValueFromPosition, which snaps to
 * Step. Handle positions are cached in _lowXPx and _highXPx and recomputed in PaintCanvas when the
 * surface width changes. Touch handlers pick the nearer handle, keep it within its edge and set
 * its value; while _isDragOrPress is set, those writes go into ShownLowValue/ShownHighValue, and
 * OnTouchEnded later commits them and runs the matching command. Values assigned while IsValid
 * fails are held and reapplied at the next paint.
 */
using System;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.SkiasVisuals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RangeSlider : ViewGesturesTranslateXOnly
    {
        public RangeSlider()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Bar thickness in pixels; every *Px property scales a layout size by _compressRatioToDiu,
        /// so all drawing and hit tests share one unit.
        /// </summary>
        private float BarThicknessPx {
            get {
                return (float) (BarThickness * _compressRatioToDiu);
            }
        }
        private float CircleRadiusPx
        {
            get
            {
                return (float)(CircleRadius * _compressRatioToDiu);
            }
        }
        private float BarWidthPx {
            get {
                return (float) (BarEndPx - BarStartPx);
            }
        }
        /// <summary>
        /// The bar is inset by one circle radius at each end so a handle centred on either end
        /// stays fully on the surface. For example, Width 200, CircleRadius 10 and ratio 2 give a
        /// bar from 20 to 380 pixels, 360 wide.
        /// </summary>
        private float BarStartPx
        {
            get
            {
                return (float)(CircleRadius * _compressRatioToDiu);
            }
        }
        private float BarEndPx {
            get {
                return (float) ((Width - CircleRadius) * _compressRatioToDiu);
            }
        }

        private float HeightPx
        {
            get
            {
                return (float)(Height * _compressRatioToDiu);
            }
        }
        /// <summary>
        /// Scale from layout units to surface pixels; it is read again at every paint so later
        /// conversions use the current value.
        /// </summary>
        private double _compressRatioToDiu=GraphicalHelper.GetDiuToPixelRatio();
        /// <summary>
        /// Cached pixel x of the two handle centres and of MaxValue/MinValue; the handle positions
        /// are only recomputed from the values on first paint, on width change, in the value change
        /// callbacks or when clamped by MinDelta.
        /// </summary>
        private double _lowXPx, _highXPx, _maxXPx, _minXPx;
        /// <summary>
        /// Counts drag events so the canvas is redrawn only on every third one.
        /// </summary>
        private int _dragIndex;
        //used to avoid setting pixel positions over the one of another dot
        double _maxLowXPx;//right edge for dot on the left side
        double _minHighXPx;//left edge for the dot on the right
        /// <summary>
        /// While true, LowValue reads ShownLowValue and both value setters write only the Shown*
        /// properties, so bound values change only when a touch ends; the property change callbacks
        /// also skip their work while it is set.
        /// </summary>
        public bool _isDragOrPress;
        /// <summary>
        /// Set in OnTouchBegan only when the touch starts near a handle; OnDrag ignores movement
        /// otherwise.
        /// </summary>
        private bool _canDrag;
        /// <summary>
        /// Accumulated absolute drag distances in pixels since the last touch began, compared by
        /// ShouldDoSimultaneouslyOnIOsFunc.
        /// </summary>
        private double _totalDragX;
        private double _totalDragY;
        
        /// <summary>
        /// Surface width at the last position refresh; a different width at paint time triggers a
        /// recompute of both handle positions.
        /// </summary>
        int _lastWidthPx;
        private bool _initialized;
        /// <summary>
        /// Which handle the current gesture moves; OnDrag and OnTouchEnded both rely on it being
        /// set by GetManipulatingHandleAndPosition first.
        /// </summary>
        private bool _isMovigWithLow;
        /// <summary>
        /// Extra layout height added in OnMeasure around the circle or bar.
        /// </summary>
        private double sliderExtraSpace = 10;

        private void PaintCanvas(object sender, SKPaintSurfaceEventArgs e)
        {
            // The surface is cleared before the validity check, so an invalid configuration paints
            // nothing rather than a stale slider.
            e.Surface.Canvas.Clear();
            if (!IsValid())
            {
                return;
            }
            // Applies values that were assigned while the configuration was invalid; IsValid has
            // just passed, so the setters now clamp and store them.
            ActualiseLowHeightIfNotValidPreviously();
            _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();
            var paint = new SKPaint();
            // On the first paint the cached pixel positions are still zero, so they are computed
            // from the current values before anything is drawn.
            if (!_initialized)
            {
                ActualiseValueWhenSizeChanged(e);
                _initialized = true;
            }
            // Edges are refreshed every paint because MaxLowValue, MinHightValue, MinValue and
            // MaxValue can change without a width change.
            ActualiseMinHeightEdges();

            if (e.Info.Width != _lastWidthPx)
            {
                ActualiseValueWhenSizeChanged(e);
            }
            // Centres the bar vertically; for HeightPx 60 and BarThicknessPx 8 the bar spans 26 to
            // 34.
            var top= (float) (HeightPx / 2f - BarThicknessPx / 2);
            var bottom = (float) (HeightPx / 2f + BarThicknessPx / 2);

            // The gradient is drawn over the whole bar, and the two unselected rectangles then
            // cover the parts left of the low handle and right of the high handle, so only the
            // selected span shows the gradient.
            var selectedBarRect= new SKRect((float) BarStartPx, top, BarEndPx, bottom);
            var unselectedBarLeftRect = new SKRect((float)BarStartPx, top, (float)_lowXPx, bottom);
            var unselectedBarRightRect = new SKRect((float)_highXPx, top, BarEndPx, bottom);

            var gradientShader = SKShader.CreateLinearGradient(
                        new SKPoint(selectedBarRect.Left, selectedBarRect.Bottom),
                        new SKPoint(selectedBarRect.Right, selectedBarRect.Bottom),
                        new[] { MinColor.ToSKColor(), MaxColor.ToSKColor() },
                        new[] { 0, 1f }, SKShaderTileMode.Clamp);

            paint.Shader = gradientShader;
            e.Surface.Canvas.DrawRect(selectedBarRect, paint);
            
            var unselectedPaint = new SKPaint
            {
                Color = UnselectedBackground.ToSKColor()
            };
            e.Surface.Canvas.DrawRect(unselectedBarLeftRect, unselectedPaint);
            e.Surface.Canvas.DrawRect(unselectedBarRightRect, unselectedPaint);
            // The border is stroked only when its thickness is meaningfully non-zero; it outlines
            // the whole bar, not just the selected span.
            if (Math.Abs(BorderThickness) > 0.01)
            {
                var borderPain = new SKPaint
                {
                    Color = BorderColor.ToSKColor()
                };
                borderPain.IsStroke = true;
                borderPain.StrokeWidth = BorderThickness;
                e.Surface.Canvas.DrawRect(selectedBarRect, borderPain);
            }
            var circlePaint = new SKPaint
            {
                Color = CircleColor.ToSKColor(),
                IsAntialias = true
            };
            // Handles are drawn last so they sit on top of the bar and border.
            e.Surface.Canvas.DrawCircle((float) _lowXPx, selectedBarRect.MidY,(float) CircleRadiusPx, circlePaint);
            e.Surface.Canvas.DrawCircle((float) _highXPx, selectedBarRect.MidY, (float)CircleRadiusPx, circlePaint);
            if (!IsEnabled)
            {
                GraphicalHelper.DrawDisableForeground(e.Info.Width, e.Info.Width, e.Surface.Canvas);
            }
        }

        /// <summary>
        /// The pending values are cleared by the setters themselves once IsValid holds, so this has
        /// an effect only on the paint after an invalid assignment.
        /// </summary>
        private void ActualiseLowHeightIfNotValidPreviously()
        {
            if (_lowToBeSetOnceValid.HasValue)
            {
                this.LowValue = _lowToBeSetOnceValid.Value;
            }
            if (_highToBeSetOnceValid.HasValue)
            {
                this.HighValue = _highToBeSetOnceValid.Value;
            }
        }

        /// <summary>
        /// Records the new width first so the next paint sees no change, then refreshes edges and
        /// maps both values back to pixel positions.
        /// </summary>
        private void ActualiseValueWhenSizeChanged(SKPaintSurfaceEventArgs e)
        {
            _lastWidthPx = e.Info.Width;

            ActualiseMinHeightEdges();

            _lowXPx = GetDistanceFromValue(LowValue);
            _highXPx = GetDistanceFromValue(HighValue);
        }

        /// <summary>
        /// Converts the four limit values to pixels with the current bar geometry; must run after
        /// any geometry change and before handle clamping.
        /// </summary>
        private void ActualiseMinHeightEdges()
        {
            _maxLowXPx = GetDistanceFromValue(MaxLowValue); //right edge for dot on the left side
            _minHighXPx = GetDistanceFromValue(MinHightValue); //left edge for the dot on the right
            _maxXPx = GetDistanceFromValue(MaxValue);
            _minXPx = GetDistanceFromValue(MinValue);
        }



        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // Height fits the larger of the handle diameter and the bordered bar, plus the extra
            // space; CircleRadius 12, BarThickness 8 and BorderThickness 1 give max(24, 10) + 10 =
            // 34.
            var neededHeight = Math.Max(CircleRadius * 2, BarThickness + BorderThickness * 2)+sliderExtraSpace;
            // With unbounded width a fixed 150 is requested; otherwise the slider takes all the
            // width it is offered.
            if (double.IsInfinity(widthConstraint))
            {
                return new SizeRequest(new Size(150, neededHeight));
            }
            return new SizeRequest(new Size(widthConstraint, neededHeight));
        }

        /// <summary>
        /// The slider works only with a positive Step, MinValue below MaxLowValue and MaxValue
        /// above MinHightValue; with every default left at zero this returns false, so value
        /// assignments are held until these are set.
        /// </summary>
        public bool IsValid()
        {
            if (Step <= 0)
            {
                return false;
            }
            if (MinValue >= MaxLowValue)
            {
                return false;
            }

            if (MaxValue <= MinHightValue)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Setting a new minimum first raises HighValue and LowValue to it if they lie below, then
        /// stores the minimum; the property callback runs this setter again when not dragging.
        /// </summary>
        public double MinValue {
            get => (double)GetValue(MinValueProperty);
            set
            {
                if (this.HighValue<value)
                    this.HighValue = value;
                if (this.LowValue<value)
                    this.LowValue = value;
                SetValue(MinValueProperty, value);
            }
        }
        /// <summary>
        /// Reports true when the accumulated horizontal drag is no larger than the vertical one.
        /// </summary>
        public override Func<bool> ShouldDoSimultaneouslyOnIOsFunc => () => this._totalDragX <= this._totalDragY;
        public double MinDelta
        {
            get => (double)GetValue(MinDeltaProperty);
            set => SetValue(MinDeltaProperty, value);
        }
        /// <summary>
        /// Mirrors MinValue: lowers LowValue and HighValue to a new maximum before storing it.
        /// </summary>
        public double MaxValue {
            get => (double)GetValue(MaxValueProperty);
            set
            {
                if (this.LowValue>value)
                    this.LowValue = value;
                if (this.HighValue>value)
                    this.HighValue = value;
                SetValue(MaxValueProperty, value);
            }
        }

        public double ShownLowValue
        {
            get => (double)GetValue(ShownLowValueProperty);
            set => SetValue(ShownLowValueProperty, value);
        }
        /// <summary>
        /// The getter returns the provisional ShownLowValue during a press or drag so MinDelta
        /// checks in HighValue see the live position.
        /// </summary>
        public double LowValue {
            get {
                if (_isDragOrPress)
                    return ShownLowValue;
                return (double)GetValue(LowValueProperty);
            }
            set {
                // While the configuration is invalid the value is only remembered; PaintCanvas
                // reapplies it later.
                if (!IsValid())
                {
                    _lowToBeSetOnceValid = value;
                    return;
                }
                _lowToBeSetOnceValid = null;
                double valueToBeSet = value;
                // Clamps to [MinValue, MaxLowValue]; with MinValue 0 and MaxLowValue 60, 75
                // becomes 60 and -5 becomes 0.
                if (value >= MinValue && value <= MaxLowValue)
                {
                    valueToBeSet = value;
                }
                else if (value > MaxLowValue)
                {
                    valueToBeSet = MaxLowValue;
                }
                else if (value < MinValue)
                {
                    valueToBeSet = MinValue;
                }
                // Keeps at least MinDelta below HighValue, tested against the unclamped value;
                // with HighValue 50 and MinDelta 10, an input of 45 becomes 40 and the handle
                // pixel position is moved to match.
                if (this.MinDelta >HighValue - value && HighValue > value)
                {
                    valueToBeSet = HighValue - MinDelta;
                    _lowXPx = GetDistanceFromValue(valueToBeSet);
                }
                    // During a gesture only the shown value changes; otherwise the bound value is
                    // stored and the shown value follows when it differs by more than 0.01.
                    if (_isDragOrPress)
                    {
                        ShownLowValue = valueToBeSet;
                    }
                    else
                    {
                        SetValue(LowValueProperty, valueToBeSet);
                        if (Math.Abs(valueToBeSet - ShownLowValue) > 0.01)
                        {
                            ShownLowValue = valueToBeSet;
                        }
                    } 
            }
        }
        public double ShownHighValue
        {
            get => (double)GetValue(ShownHighValueProperty);
            set => SetValue(ShownHighValueProperty, value);
        }
        /// <summary>
        /// Same flow as LowValue, clamped to [MinHightValue, MaxValue] and kept at least MinDelta
        /// above LowValue; unlike LowValue, its getter always returns the bound value.
        /// </summary>
        public double HighValue
        {
            get => (double)GetValue(HighValueProperty);
            set
            {
                double valueToBeSet = value;
                if (!IsValid())
                {
                    _highToBeSetOnceValid = value;
                    return;
                }
                _highToBeSetOnceValid = null;
                if (value >= MinHightValue && value <= MaxValue)
                {
                    valueToBeSet = value;
                }
                else if (value > MaxValue)
                {
                    valueToBeSet = MaxValue;
                }
                else if (value < MinHightValue)
                {
                    valueToBeSet = MinHightValue;
                }

                // With LowValue 40 and MinDelta 10, an input of 45 becomes 50 and _highXPx is
                // moved to that value's position.
                if (this.MinDelta >value - LowValue && value > LowValue)
                {
                    valueToBeSet = LowValue+ MinDelta;
                    _highXPx = GetDistanceFromValue(valueToBeSet);
                }

                if (_isDragOrPress)
                {
                    ShownHighValue = valueToBeSet;
                }
                else
                {
                    SetValue(HighValueProperty, valueToBeSet);
                    if (Math.Abs(valueToBeSet - ShownHighValue) > 0.01)
                    {
                        ShownHighValue = valueToBeSet;
                    }
                }
            }
        }
        /// <summary>
        /// Largest value the low handle may take; it is converted to the pixel edge _maxLowXPx at
        /// paint time.
        /// </summary>
        public double MaxLowValue {
            get => (double)GetValue(MaxLowValueProperty);
            set => SetValue(MaxLowValueProperty, value);
        }
        /// <summary>
        /// Smallest value the high handle may take, converted to the pixel edge _minHighXPx at
        /// paint time.
        /// </summary>
        public double MinHightValue {
            get => (double)GetValue(MinHightValueProperty);
            set => SetValue(MinHightValueProperty, value);
        }


        public Color UnselectedBackground
        {
            get => (Color)GetValue(UnselectedBackgroundProperty);
            set => SetValue(UnselectedBackgroundProperty, value);
        }

        public Color CircleColor
        {
            get => (Color)GetValue(CircleColorProperty);
            set => SetValue(CircleColorProperty, value);

        }

        /// <summary>
        /// Value granularity; GetValueFromPosition rounds to multiples of it, and IsValid requires
        /// it to be positive.
        /// </summary>
        public double Step
        {
            get => (double)GetValue(StepProperty);
            set => SetValue(StepProperty, value);
        }

        /// <summary>
        /// A tap is treated as a press and a release in one step: the nearer handle jumps to the
        /// tap, the canvas is redrawn, and OnTouchEnded commits the value and runs the command.
        /// </summary>
        private void OnTapped(object sender, PositionEventArgs e)
        {
            if (!IsEnabled)
            {
                return;
            }
            _isDragOrPress = true;
            GetManipulatingHandleAndPosition(e);
            CanvasView.MyInvalidateSurface();
            OnTouchEnded(sender, e);
            _isDragOrPress = false;
        }

        /// <summary>
        /// Drag totals are reset here so ShouldDoSimultaneouslyOnIOsFunc judges only the current
        /// gesture.
        /// </summary>
        private void OnTouchBegan(object sender, PositionEventArgs e)
        {
            _totalDragX = 0;
            _totalDragY = 0;
            var touchedPosition = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.PositionX, e.PositionY,_compressRatioToDiu);
            // Dragging is allowed only if the touch lies horizontally within
            // GraphicalConstants.RadiusForTouchPx of either handle centre; the vertical position
            // is ignored.
            _canDrag = Math.Abs(touchedPosition.X- _lowXPx) < GraphicalConstants.RadiusForTouchPx 
                       || Math.Abs(touchedPosition.X- _highXPx) < GraphicalConstants.RadiusForTouchPx;
            if (!_canDrag)
                return;
            if (!IsEnabled)
            {
                return;
            }
            _isDragOrPress = true;
            GetManipulatingHandleAndPosition(e);
        }

        /// <summary>
        /// Chooses a handle and moves it to the touch point, but only when the touch lies inside
        /// the bar's inner span.
        /// </summary>
        private void GetManipulatingHandleAndPosition(PositionEventArgs e)
        {
            var touchedPositionPx= GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.PositionX, e.PositionY, _compressRatioToDiu);
            double positionXPx = touchedPositionPx.X;
            if (positionXPx < Width*_compressRatioToDiu-CircleRadiusPx && positionXPx > CircleRadiusPx)
            {
                // The high handle is chosen when the touch is right of it or closer to it than to
                // the low one; ties go to the low handle.
                if (positionXPx > _highXPx || Math.Abs(positionXPx - _highXPx) < Math.Abs(positionXPx - _lowXPx))//low vs high
                {
                    _isMovigWithLow = false;
                    // The high handle never goes left of _minHighXPx; the resulting pixel is
                    // converted to a stepped value.
                    if (positionXPx > _minHighXPx)
                        _highXPx = positionXPx;
                    else
                        _highXPx = _minHighXPx;

                    HighValue = GetValueFromPosition(_highXPx);
                }
                else
                {
                    _isMovigWithLow = true;
                    // The low handle never goes right of _maxLowXPx.
                    if (positionXPx < _maxLowXPx)
                        _lowXPx = positionXPx;
                    else
                        _lowXPx = _maxLowXPx;

                    LowValue = GetValueFromPosition(_lowXPx);
                }
            }
        }

        /// <summary>
        /// Moves the handle chosen at touch begin by the reported horizontal distance, converted to
        /// pixels.
        /// </summary>
        private void OnDrag(object sender, DragEventArgs e)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (!_canDrag)
                return;
            _isDragOrPress = true;
            var touchedPosition = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.DistanceX, e.DistanceY, _compressRatioToDiu);
            // Absolute distances are summed so movement back and forth still counts toward the
            // direction test.
            _totalDragX += Math.Abs(touchedPosition.X);
            _totalDragY += Math.Abs(touchedPosition.Y);
            if (_isMovigWithLow)
            {
                
                // The step is applied only if the handle stays strictly between the bar start and
                // _maxLowXPx; otherwise the checks below snap it to a limit.
                if (_lowXPx + touchedPosition.X < _maxLowXPx && _lowXPx + touchedPosition.X > BarStartPx)
                    _lowXPx = _lowXPx + touchedPosition.X;

                if (_lowXPx + touchedPosition.X > _maxLowXPx)
                    _lowXPx = _maxLowXPx;

                if (_lowXPx + touchedPosition.X < BarStartPx)
                    _lowXPx = _minXPx;

        
                // The value is recomputed from the pixel and snapped to Step, while _lowXPx keeps
                // the unsnapped pixel so small drags accumulate.
                LowValue = GetValueFromPosition(_lowXPx);
            }
            else
            {
                // Same for the high handle, bounded by _minHighXPx and the bar end.
                if (_highXPx + touchedPosition.X < BarEndPx && _highXPx + touchedPosition.X > _minHighXPx)
                    _highXPx = _highXPx + touchedPosition.X;


                if (_highXPx + touchedPosition.X > BarEndPx)
                    _highXPx = _maxXPx;

                if (_highXPx + touchedPosition.X < _minHighXPx)
                    _highXPx = _minHighXPx;

                HighValue = GetValueFromPosition(_highXPx);
            }
            // The flag is cleared after each event; the setters above ran with it set and so
            // updated only the shown values.
            _isDragOrPress = false;

            // The post-increment makes events 0, 3, 6 and so on redraw, limiting repaints during a
            // drag.
            if (_dragIndex++ % 3 == 0)
            {
                CanvasView.MyInvalidateSurface();
            }
        }

        public Command LowTouchEndedCommand
        {
            get { return (Command)GetValue(LowTouchEndedCommandProperty); }
            set { SetValue(LowTouchEndedCommandProperty, value); }
        }
        public Command HighTouchEndedCommand
        {
            get { return (Command)GetValue(HighTouchEndedCommandProperty); }
            set { SetValue(HighTouchEndedCommandProperty, value); }
        }

        /// <summary>
        /// Linear map from value to pixel; MinValue 0, MaxValue 100, BarStartPx 20 and BarWidthPx
        /// 400 put 25 at 0.01 × 25 × 400 + 20 = 120.
        /// </summary>
        private double GetDistanceFromValue(double value)
        {
            return (1 / (MaxValue - MinValue)) * ((double)value - MinValue) * BarWidthPx + BarStartPx;
        }
        /// <summary>
        /// Inverse of GetDistanceFromValue, then snapped to Step with Math.Round's default to-even
        /// rounding; with the numbers above and Step 5, pixel 123 gives 25.75, 25.75 / 5 = 5.15,
        /// which rounds to 5, giving 25.
        /// </summary>
        private double GetValueFromPosition(double positionX)
        {
            return Math.Round(((MaxValue - MinValue) * (positionX - BarStartPx) / BarWidthPx + MinValue) / Step) * Step;
        }
        /// <summary>
        /// Clearing the flag first makes the two assignments below go through the full setters,
        /// storing the shown values as bound values with clamping and MinDelta applied.
        /// </summary>
        private void OnTouchEnded(object sender, EventArgs e)
        {
            if (!IsEnabled)
            {
                return;
            }
            _isDragOrPress = false;
            this.LowValue = ShownLowValue;
            this.HighValue = ShownHighValue;
            // Only the command for the handle last moved runs, and the event sender is passed as
            // its parameter.
            if (_isMovigWithLow)
            {
                if (LowTouchEndedCommand != null && LowTouchEndedCommand.CanExecute(sender))
                {
                    LowTouchEndedCommand.Execute(sender);
                }
            }
            else
            {
                if (HighTouchEndedCommand != null && HighTouchEndedCommand.CanExecute(sender))
                {
                    HighTouchEndedCommand.Execute(sender);
                }
            }

        }

        public float BorderThickness
        {
            get { return (float)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }

        public double CircleRadius
        {
            get { return (double)GetValue(CircleRadiusProperty); }
            set { SetValue(CircleRadiusProperty, value); }
        }

        public double BarThickness
        {
            get { return (double)GetValue(BarThicknessProperty); }
            set { SetValue(BarThicknessProperty, value); }
        }

        public Color MinColor
        {
            get { return (Color)GetValue(MinColorProperty); }
            set { SetValue(MinColorProperty, value); }
        }

        public Color MaxColor
        {
            get { return (Color)GetValue(MaxColorProperty); }
            set { SetValue(MaxColorProperty, value); }
        }

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        /// <summary>
        /// When not dragging, the callback reruns the MinValue setter so values set through the
        /// binding also clamp LowValue and HighValue, then calls MyInvalidateSurface on the canvas.
        /// </summary>
        public static readonly BindableProperty MinValueProperty =
                BindableProperty.Create(nameof(MinValue), typeof(double), typeof(RangeSlider), default(double),
                    defaultBindingMode: BindingMode.TwoWay,
                    propertyChanged: (bindable, value, newValue) =>
                    {
                        var sliderBindable = (RangeSlider)bindable;
                        if (!sliderBindable._isDragOrPress)
                        {
                            sliderBindable.MinValue = (double)newValue;
                            sliderBindable.CanvasView.MyInvalidateSurface();
                        }
                    });
        public static readonly BindableProperty MinDeltaProperty =
        BindableProperty.Create(nameof(MinDelta), typeof(double), typeof(RangeSlider), default(double));
        public static readonly BindableProperty MaxValueProperty =
                BindableProperty.Create(nameof(MaxValue), typeof(double), typeof(RangeSlider), default(double),
                    defaultBindingMode: BindingMode.TwoWay,
                    propertyChanged: (bindable, value, newValue) =>
                    {
                        var sliderBindable = (RangeSlider)bindable;
                        if (!sliderBindable._isDragOrPress)
                        {
                            sliderBindable.MaxValue = (double)newValue;
                            sliderBindable.CanvasView.MyInvalidateSurface();
                        }
                    });
        /// <summary>
        /// Reruns the LowValue setter for clamping, then, if valid, moves the cached handle pixel
        /// to the stored value and calls MyInvalidateSurface on the canvas.
        /// </summary>
        public static readonly BindableProperty LowValueProperty =
                BindableProperty.Create(nameof(LowValue), typeof(double), typeof(RangeSlider), default(double),
                    defaultBindingMode: BindingMode.TwoWay,
                    propertyChanged: (bindable, value, newValue) =>
                    {
                        var sliderBindable = (RangeSlider)bindable;
                        if (!sliderBindable._isDragOrPress)
                        {
                            sliderBindable.LowValue = (double)newValue;
                            if (!sliderBindable.IsValid())
                                return;
                            sliderBindable._lowXPx = sliderBindable.GetDistanceFromValue(sliderBindable.LowValue);
                            sliderBindable.CanvasView.MyInvalidateSurface();
                        }
                    });
        /// <summary>
        /// Provisional value shown during a gesture; it has no change callback and is committed by
        /// OnTouchEnded.
        /// </summary>
        public static readonly BindableProperty ShownLowValueProperty =
                    BindableProperty.Create(nameof(ShownLowValue), typeof(double), typeof(RangeSlider), default(double));
        public static readonly BindableProperty ShownHighValueProperty =
            BindableProperty.Create(nameof(ShownHighValue), typeof(double), typeof(RangeSlider), default(double));
        /// <summary>
        /// Same handling as LowValueProperty for the high handle.
        /// </summary>
        public static readonly BindableProperty HighValueProperty =
                BindableProperty.Create(nameof(HighValue), typeof(double), typeof(RangeSlider), default(double),
                    defaultBindingMode: BindingMode.TwoWay,
                    propertyChanged: (bindable, value, newValue) =>
                    {
                        var sliderBindable = (RangeSlider)bindable;
                        if (!sliderBindable._isDragOrPress)
                        {
                            sliderBindable.HighValue = (double)newValue;
                            if (!sliderBindable.IsValid())
                                return;
                            sliderBindable._highXPx = sliderBindable.GetDistanceFromValue(sliderBindable.HighValue);
                            sliderBindable.CanvasView.MyInvalidateSurface();
                        }
                    });
        /// <summary>
        /// The pixel edges derived from this and MinHightValue are recomputed in PaintCanvas, so
        /// the callback only reassigns and calls MyInvalidateSurface on the canvas.
        /// </summary>
        public static readonly BindableProperty MaxLowValueProperty =
                BindableProperty.Create(nameof(MaxLowValue), typeof(double), typeof(RangeSlider), default(double),
                    defaultBindingMode: BindingMode.TwoWay,
                    propertyChanged: (bindable, value, newValue) =>
                    {
                        var sliderBindable = (RangeSlider)bindable;
                        if (!sliderBindable._isDragOrPress)
                        {
                            sliderBindable.MaxLowValue = (double)newValue;
                            sliderBindable.CanvasView.MyInvalidateSurface();
                        }
                    });
        public static readonly BindableProperty MinHightValueProperty =
                BindableProperty.Create(nameof(MinHightValue), typeof(double), typeof(RangeSlider), default(double),
                    defaultBindingMode: BindingMode.TwoWay,
                    propertyChanged: (bindable, value, newValue) =>
                    {
                        var sliderBindable = (RangeSlider)bindable;
                        if (!sliderBindable._isDragOrPress)
                        {
                            sliderBindable.MinHightValue = (double)newValue;
                            sliderBindable.CanvasView.MyInvalidateSurface();
                        }
                    });

        public static readonly BindableProperty UnselectedBackgroundProperty =
                BindableProperty.Create(nameof(UnselectedBackground), typeof(Color), typeof(RangeSlider),
                                   new Color());

        public static readonly BindableProperty CircleColorProperty =
            BindableProperty.Create(nameof(CircleColor), typeof(Color), typeof(RangeSlider),
                                   new Color()); public static readonly BindableProperty StepProperty =
                BindableProperty.Create(nameof(Step), typeof(double), typeof(RangeSlider), default(double));

        public static readonly BindableProperty LowTouchEndedCommandProperty =
            BindableProperty.Create(nameof(LowTouchEndedCommand), typeof(Command), typeof(RangeSlider));

        public static readonly BindableProperty HighTouchEndedCommandProperty =
            BindableProperty.Create(nameof(HighTouchEndedCommand), typeof(Command), typeof(RangeSlider));

        public static readonly BindableProperty BorderThicknessProperty =
            BindableProperty.Create(nameof(BorderThickness), typeof(float), typeof(RangeSlider), default(float));

        public static readonly BindableProperty CircleRadiusProperty =
                BindableProperty.Create(nameof(CircleRadius), typeof(double), typeof(RangeSlider), default(double));

        public static readonly BindableProperty BarThicknessProperty =
                    BindableProperty.Create(nameof(BarThickness), typeof(double), typeof(RangeSlider), default(double));
        public static readonly BindableProperty MinColorProperty =
            BindableProperty.Create(nameof(MinColor), typeof(Color), typeof(RangeSlider),
                                   new Color());
        public static readonly BindableProperty MaxColorProperty =
                BindableProperty.Create(nameof(MaxColor), typeof(Color), typeof(RangeSlider),
                                   new Color());
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(RangeSlider),
                                   new Color());

        /// <summary>
        /// Low value assigned while IsValid was false; applied at the next paint and cleared by the
        /// setter once valid.
        /// </summary>
        private double? _lowToBeSetOnceValid;

        /// <summary>
        /// High value counterpart of _lowToBeSetOnceValid.
        /// </summary>
        private double? _highToBeSetOnceValid;
    }
}
