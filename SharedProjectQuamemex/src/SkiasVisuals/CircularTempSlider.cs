/*
 * Bindable properties registered with OnVisualPropertyChanged only ask the canvas to repaint, and
 * so does IsEnabled through the constructor's PropertyChanged handler. OnPaint then works out
 * every size from the view size, ParentRatio and a pixel ratio it refreshes on each paint. The
 * touch handlers convert platform positions into the same pixel space. OnTouchBegan stores the
 * start point and decides whether a drag counts; OnDrag moves that point and maps it to Value
 * through GetValueFromPoint; OnTouchEnded fires the command. Taps go to OnTapped, which uses the
 * same minus and plus rectangles that OnPaint draws and then starts StartPlusMinusDelay's polling
 * timer.
 */
using System;
using SharedProjectQuamemex.SharedConstants;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace SharedProjectQuamemex.SkiasVisuals
{
    /// <summary>
    /// Round temperature slider. The bar runs clockwise from MinAngleRadians to MaxAngleRadians,
    /// both measured from straight down (so a gap stays at the bottom). The part up to Value is
    /// filled with a colour between StartBarColor and EndBarColor, a handle marks Value, and the
    /// centre shows Value (or SpecialCenterText) above ActualTemp. Dragging moves Value in Step
    /// steps and runs TouchEndedCommand at the end. "-" and "+" in the gap run
    /// MinusPressedCommand / PlusPressedCommand, and PlusMinusDelayedCommand once the presses
    /// have stopped for a while.
    /// </summary>
    public class CircularTempSlider : ViewGestures
    {
        /// <summary>
        /// Time without plus/minus presses after which PlusMinusDelayedCommand runs.
        /// </summary>
        static readonly TimeSpan PlusMinusDelay = TimeSpan.FromSeconds(2);

        readonly SKCanvasView _canvasView;
        /// <summary>
        /// Multiplies view units into canvas pixels for all the geometry below. OnPaint refreshes
        /// it, so touch handling uses the ratio from the last paint.
        /// </summary>
        double _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();
        /// <summary>
        /// Becomes true only in OnTouchBegan, and only for a touch away from the centre. OnDrag and
        /// OnTouchEnded both ignore touches while it is false.
        /// </summary>
        bool _isDragging;
        /// <summary>
        /// Pixel position of the finger: the touch-start point plus every drag distance added since
        /// then.
        /// </summary>
        Point _touchPointPx;
        /// <summary>
        /// Time of the latest plus or minus tap. The timer compares the current time against it.
        /// </summary>
        DateTime _lastPlusMinusPress;
        /// <summary>
        /// Keeps a burst of taps down to a single running timer.
        /// </summary>
        bool _isPlusMinusTimerRunning;

        public CircularTempSlider()
        {
            _canvasView = new SKCanvasView();
            _canvasView.PaintSurface += OnPaint;
            Content = _canvasView;

            TouchBegan += OnTouchBegan;
            Drag += OnDrag;
            TouchEnded += OnTouchEnded;
            Tap += OnTapped;

            // IsEnabled is not one of this class's bindable properties, so a change to it is
            // caught here to draw or remove the disabled overlay.
            PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == IsEnabledProperty.PropertyName)
                {
                    Invalidate();
                }
            };
        }

        #region Bindable properties

        /// <summary>
        /// Two-way binding, so every value a drag sets is pushed back to the source, not just the
        /// final one.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double), typeof(CircularTempSlider), 0.0, BindingMode.TwoWay, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty MinValueProperty = BindableProperty.Create(nameof(MinValue), typeof(double), typeof(CircularTempSlider), 0.0, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty MaxValueProperty = BindableProperty.Create(nameof(MaxValue), typeof(double), typeof(CircularTempSlider), 0.0, propertyChanged: OnVisualPropertyChanged);
        /// <summary>
        /// Step has no change callback because it only affects dragging, not drawing.
        /// </summary>
        public static readonly BindableProperty StepProperty = BindableProperty.Create(nameof(Step), typeof(double), typeof(CircularTempSlider), 0.5);
        public static readonly BindableProperty ActualTempProperty = BindableProperty.Create(nameof(ActualTemp), typeof(string), typeof(CircularTempSlider), null, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty SpecialCenterTextProperty = BindableProperty.Create(nameof(SpecialCenterText), typeof(string), typeof(CircularTempSlider), null, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty IsTemporaryTempProperty = BindableProperty.Create(nameof(IsTemporaryTemp), typeof(bool), typeof(CircularTempSlider), false, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty CenterTextColorProperty = BindableProperty.Create(nameof(CenterTextColor), typeof(Color), typeof(CircularTempSlider), Color.White, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty ActualTempTextColorProperty = BindableProperty.Create(nameof(ActualTempTextColor), typeof(Color), typeof(CircularTempSlider), Color.White, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty StartBarColorProperty = BindableProperty.Create(nameof(StartBarColor), typeof(Color), typeof(CircularTempSlider), Color.Blue, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty EndBarColorProperty = BindableProperty.Create(nameof(EndBarColor), typeof(Color), typeof(CircularTempSlider), Color.Red, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty BarBorderColorProperty = BindableProperty.Create(nameof(BarBorderColor), typeof(Color), typeof(CircularTempSlider), Color.Black, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty BarBorderThicknessProperty = BindableProperty.Create(nameof(BarBorderThickness), typeof(double), typeof(CircularTempSlider), 0.0, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty BarThicknessProperty = BindableProperty.Create(nameof(BarThickness), typeof(double), typeof(CircularTempSlider), 10.0, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty MinAngleRadiansProperty = BindableProperty.Create(nameof(MinAngleRadians), typeof(double), typeof(CircularTempSlider), 0.0, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty MaxAngleRadiansProperty = BindableProperty.Create(nameof(MaxAngleRadians), typeof(double), typeof(CircularTempSlider), 2 * Math.PI, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty HandleCircleColorProperty = BindableProperty.Create(nameof(HandleCircleColor), typeof(Color), typeof(CircularTempSlider), Color.White, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty HandleCircleRadiusProperty = BindableProperty.Create(nameof(HandleCircleRadius), typeof(double), typeof(CircularTempSlider), 5.0, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty ParentRatioProperty = BindableProperty.Create(nameof(ParentRatio), typeof(double), typeof(CircularTempSlider), 1.0, propertyChanged: OnVisualPropertyChanged);
        public static readonly BindableProperty ShouldResizeBarBasedOnParentProperty = BindableProperty.Create(nameof(ShouldResizeBarBasedOnParent), typeof(bool), typeof(CircularTempSlider), false, propertyChanged: OnVisualPropertyChanged);
        /// <summary>
        /// The command properties also have no callbacks. They are read only when a gesture fires.
        /// </summary>
        public static readonly BindableProperty TouchEndedCommandProperty = BindableProperty.Create(nameof(TouchEndedCommand), typeof(Command), typeof(CircularTempSlider));
        public static readonly BindableProperty PlusPressedCommandProperty = BindableProperty.Create(nameof(PlusPressedCommand), typeof(Command), typeof(CircularTempSlider));
        public static readonly BindableProperty MinusPressedCommandProperty = BindableProperty.Create(nameof(MinusPressedCommand), typeof(Command), typeof(CircularTempSlider));
        public static readonly BindableProperty PlusMinusDelayedCommandProperty = BindableProperty.Create(nameof(PlusMinusDelayedCommand), typeof(Command), typeof(CircularTempSlider));

        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public double MinValue { get => (double)GetValue(MinValueProperty); set => SetValue(MinValueProperty, value); }
        public double MaxValue { get => (double)GetValue(MaxValueProperty); set => SetValue(MaxValueProperty, value); }
        public double Step { get => (double)GetValue(StepProperty); set => SetValue(StepProperty, value); }
        public string ActualTemp { get => (string)GetValue(ActualTempProperty); set => SetValue(ActualTempProperty, value); }
        public string SpecialCenterText { get => (string)GetValue(SpecialCenterTextProperty); set => SetValue(SpecialCenterTextProperty, value); }
        public bool IsTemporaryTemp { get => (bool)GetValue(IsTemporaryTempProperty); set => SetValue(IsTemporaryTempProperty, value); }
        public Color CenterTextColor { get => (Color)GetValue(CenterTextColorProperty); set => SetValue(CenterTextColorProperty, value); }
        public Color ActualTempTextColor { get => (Color)GetValue(ActualTempTextColorProperty); set => SetValue(ActualTempTextColorProperty, value); }
        public Color StartBarColor { get => (Color)GetValue(StartBarColorProperty); set => SetValue(StartBarColorProperty, value); }
        public Color EndBarColor { get => (Color)GetValue(EndBarColorProperty); set => SetValue(EndBarColorProperty, value); }
        public Color BarBorderColor { get => (Color)GetValue(BarBorderColorProperty); set => SetValue(BarBorderColorProperty, value); }
        public double BarBorderThickness { get => (double)GetValue(BarBorderThicknessProperty); set => SetValue(BarBorderThicknessProperty, value); }
        public double BarThickness { get => (double)GetValue(BarThicknessProperty); set => SetValue(BarThicknessProperty, value); }
        public double MinAngleRadians { get => (double)GetValue(MinAngleRadiansProperty); set => SetValue(MinAngleRadiansProperty, value); }
        public double MaxAngleRadians { get => (double)GetValue(MaxAngleRadiansProperty); set => SetValue(MaxAngleRadiansProperty, value); }
        public Color HandleCircleColor { get => (Color)GetValue(HandleCircleColorProperty); set => SetValue(HandleCircleColorProperty, value); }
        public double HandleCircleRadius { get => (double)GetValue(HandleCircleRadiusProperty); set => SetValue(HandleCircleRadiusProperty, value); }

        /// <summary>
        /// Part of the view's smaller side that the circle takes.
        /// </summary>
        public double ParentRatio { get => (double)GetValue(ParentRatioProperty); set => SetValue(ParentRatioProperty, value); }

        /// <summary>
        /// When true the bar, handle and texts grow with the circle (sizes are then meant for a
        /// circle of 200 units across).
        /// </summary>
        public bool ShouldResizeBarBasedOnParent { get => (bool)GetValue(ShouldResizeBarBasedOnParentProperty); set => SetValue(ShouldResizeBarBasedOnParentProperty, value); }

        public Command TouchEndedCommand { get => (Command)GetValue(TouchEndedCommandProperty); set => SetValue(TouchEndedCommandProperty, value); }
        public Command PlusPressedCommand { get => (Command)GetValue(PlusPressedCommandProperty); set => SetValue(PlusPressedCommandProperty, value); }
        public Command MinusPressedCommand { get => (Command)GetValue(MinusPressedCommandProperty); set => SetValue(MinusPressedCommandProperty, value); }
        public Command PlusMinusDelayedCommand { get => (Command)GetValue(PlusMinusDelayedCommandProperty); set => SetValue(PlusMinusDelayedCommandProperty, value); }

        #endregion

        /// <summary>
        /// The shared callback of the visual properties. It only requests a repaint; OnPaint reads
        /// all values again.
        /// </summary>
        static void OnVisualPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CircularTempSlider)bindable).Invalidate();
        }

        void Invalidate()
        {
            // The ?. makes a call before the canvas view is assigned do nothing.
            _canvasView?.MyInvalidateSurface();
        }

        #region Geometry (pixels)

        /// <summary>
        /// Centre of the view in pixels, e.g. 300 × 400 units at ratio 2 gives (300, 400).
        /// </summary>
        Point CenterPx => new Point(Width * _compressRatioToDiu / 2, Height * _compressRatioToDiu / 2);

        /// <summary>
        /// Scales the sizes against a 200-unit circle. At ratio 2, a 300-unit circle gives 600 /
        /// 400 = 1.5, so a BarThickness of 10 becomes 10 × 2 × 1.5 = 30 px. The factor never drops
        /// below 0.1.
        /// </summary>
        double SizeRatio => ShouldResizeBarBasedOnParent ? Math.Max(0.1, OuterRadiusPx * 2 / (200 * _compressRatioToDiu)) : 1;

        /// <summary>
        /// The smaller side sets the circle. For example, 300 × 400 units, ratio 2 and ParentRatio
        /// 0.8 give 300 × 2 × 0.8 / 2 = 240 px.
        /// </summary>
        double OuterRadiusPx => Math.Min(Width, Height) * _compressRatioToDiu * ParentRatio / 2;

        double BarThicknessPx => BarThickness * _compressRatioToDiu * SizeRatio;

        /// <summary>
        /// Leaves room for the bar and the handle's overhang. The handle's centre sits at inner +
        /// bar / 2, and its radius is bar / 2 + handle, so its outer edge meets OuterRadiusPx
        /// exactly.
        /// </summary>
        double BarInnerRadiusPx => Math.Max(0, OuterRadiusPx - BarThicknessPx - HandleCircleRadius * _compressRatioToDiu * SizeRatio);

        /// <summary>
        /// Clamped to 0..1. For example, Min 5, Max 30 and Value 20 give 0.6. When MaxValue is not
        /// above MinValue (as with both defaults of 0), the result is 0 rather than a division by
        /// zero.
        /// </summary>
        double ValuePercentage => MaxValue > MinValue ? Math.Min(1, Math.Max(0, (Value - MinValue) / (MaxValue - MinValue))) : 0;

        /// <summary>
        /// Point on the middle of the bar at the given angle (clockwise from straight down).
        /// </summary>
        SKPoint GetBarPoint(double angleFromBottom)
        {
            // Middle of the bar's thickness, the same radius the handle is drawn on.
            var radius = BarInnerRadiusPx + BarThicknessPx / 2;
            // Screen y grows downwards, so π/2 points straight down and larger angles turn
            // clockwise, e.g. π points left.
            var screenAngle = Math.PI / 2 + angleFromBottom;
            return new SKPoint((float)(CenterPx.X + radius * Math.Cos(screenAngle)), (float)(CenterPx.Y + radius * Math.Sin(screenAngle)));
        }

        Rectangle MinusRectPx
        {
            get
            {
                // The minus square is three bar thicknesses wide. It hangs below the start of the
                // bar and ends half its width to the left of it.
                var p = GetBarPoint(MinAngleRadians);
                var size = BarThicknessPx * 3;
                return new Rectangle(p.X - size * 1.5, p.Y, size, size);
            }
        }

        Rectangle PlusRectPx
        {
            get
            {
                // Mirror of the minus square at the end of the bar, starting half its width to the
                // right.
                var p = GetBarPoint(MaxAngleRadians);
                var size = BarThicknessPx * 3;
                return new Rectangle(p.X + size * 0.5, p.Y, size, size);
            }
        }

        #endregion

        void OnPaint(object sender, SKPaintSurfaceEventArgs e)
        {
            // Refreshed on each paint, so the geometry follows the current pixel ratio.
            _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();
            var canvas = e.Surface.Canvas;
            // Cleared before the size check, so a view without a size shows an empty canvas.
            canvas.Clear();
            if (Width <= 0 || Height <= 0)
            {
                return;
            }

            // Start offset handed to GetCirclePartPath, built from MinAngleRadians the same way
            // GetBarPoint builds its screen angle.
            var offset = Math.PI / 2 + MinAngleRadians;
            // For example, angles 0.5..5.78 at 60 % give 0.5 + 0.6 × 5.28 ≈ 3.67 rad. This angle
            // ends the filled part and places the handle.
            var valueAngle = MinAngleRadians + ValuePercentage * (MaxAngleRadians - MinAngleRadians);

            // The whole bar with its border, then the part up to the value.
            var track = GraphicalHelper.GetCirclePartPath(CenterPx, BarInnerRadiusPx, MinAngleRadians, MaxAngleRadians, offset, BarThicknessPx, 100);
            // The unfilled track is always drawn grey, whatever the bar colours are.
            canvas.DrawPath(track, new SKPaint { IsAntialias = true, Color = SharedVisualConstants.GreyColorElementsAndUnselected.ToSKColor() });
            if (BarBorderThickness > 0)
            {
                // The border width is scaled by the pixel ratio only, not by SizeRatio.
                canvas.DrawPath(track, new SKPaint { IsAntialias = true, IsStroke = true, StrokeWidth = (float)(BarBorderThickness * _compressRatioToDiu), Color = BarBorderColor.ToSKColor() });
            }

            // At MinValue the filled arc would have zero length, so it is skipped.
            if (valueAngle > MinAngleRadians)
            {
                var filled = GraphicalHelper.GetCirclePartPath(CenterPx, BarInnerRadiusPx, MinAngleRadians, valueAngle, offset, BarThicknessPx, 100);
                var p = ValuePercentage;
                // Colour components are 0..1 values, blended linearly. Blue to red at 0.6 gives
                // (0.6, 0, 0.4). Alpha is not blended, so the fill is opaque.
                var fillColor = new Color(StartBarColor.R + (EndBarColor.R - StartBarColor.R) * p, StartBarColor.G + (EndBarColor.G - StartBarColor.G) * p,
                    StartBarColor.B + (EndBarColor.B - StartBarColor.B) * p);
                canvas.DrawPath(filled, new SKPaint { IsAntialias = true, Color = fillColor.ToSKColor() });
            }

            var handle = GetBarPoint(valueAngle);
            // The handle is half the bar thickness plus HandleCircleRadius, so it overhangs each
            // edge of the bar by HandleCircleRadius.
            canvas.DrawCircle(handle, (float)((BarThicknessPx / 2) + HandleCircleRadius * _compressRatioToDiu * SizeRatio), new SKPaint { IsAntialias = true, Color = HandleCircleColor.ToSKColor() });

            // Centre texts: the desired value (orange while it is only temporary) and the actual one.
            var textWidth = BarInnerRadiusPx * 1.4;
            // One decimal place in the current culture. Any non-empty SpecialCenterText replaces
            // the number.
            var centerText = string.IsNullOrEmpty(SpecialCenterText) ? $"{Value:F1}°" : SpecialCenterText;
            // The text boxes are sized from the inner radius, so they stay inside the ring at any
            // size.
            GraphicalHelper.DrawTextInRect(new Rectangle(CenterPx.X - textWidth / 2, CenterPx.Y - BarInnerRadiusPx * 0.45, textWidth, BarInnerRadiusPx * 0.5),
                centerText, IsTemporaryTemp ? SharedVisualConstants.OrangeColor : CenterTextColor, canvas, TextAlignment.Center, TextAlignment.Center);
            GraphicalHelper.DrawTextInRect(new Rectangle(CenterPx.X - textWidth / 2, CenterPx.Y + BarInnerRadiusPx * 0.1, textWidth, BarInnerRadiusPx * 0.3),
                ActualTemp, ActualTempTextColor, canvas, TextAlignment.Center, TextAlignment.Center);

            // The labels are drawn in the same rectangles that OnTapped tests.
            GraphicalHelper.DrawTextInRect(MinusRectPx, "-", CenterTextColor, canvas, TextAlignment.Center, TextAlignment.Center);
            GraphicalHelper.DrawTextInRect(PlusRectPx, "+", CenterTextColor, canvas, TextAlignment.Center, TextAlignment.Center);

            // The overlay is drawn last so it covers everything. It uses the surface's own pixel
            // size.
            if (!IsEnabled)
            {
                GraphicalHelper.DrawDisableForeground(e.Info.Width, e.Info.Height, canvas);
            }
        }

        /// <summary>
        /// Value under the given point, rounded to Step and kept within MinValue..MaxValue.
        /// </summary>
        double GetValueFromPoint(Point pointPx)
        {
            // The centre has no angle, so the current value is kept.
            if (pointPx == CenterPx)
            {
                return Value;
            }

            // Angle of the point around the centre, turned into a share of the arc between the two
            // angles and then into a value.
            var angle = GraphicalHelper.GetAngleFromPoints(pointPx, CenterPx);
            var percentage = GraphicalHelper.GetPercentageOnCircle(angle, MinAngleRadians, MaxAngleRadians);
            var value = MinValue + percentage * (MaxValue - MinValue);
            if (Step > 0)
            {
                // For example, Min 5, Step 0.5 and raw 21.37: 16.37 / 0.5 = 32.74 rounds to 33,
                // giving 21.5. Math.Round sends midpoints to the even number, so 32.5 becomes 32.
                // A Step of 0 or less skips rounding.
                value = MinValue + Math.Round((value - MinValue) / Step) * Step;
            }

            // Rounding can overshoot a MaxValue that is not a whole number of steps from MinValue,
            // so the value is clamped again.
            return Math.Min(MaxValue, Math.Max(MinValue, value));
        }

        void OnTouchBegan(object sender, PositionEventArgs e)
        {
            // A disabled slider leaves _isDragging as it is, so OnDrag still ignores the gesture
            // through its own check.
            if (!IsEnabled)
            {
                return;
            }

            // The start of every later drag step. For example, with an inner radius of 100 px,
            // only touches more than 60 px from the centre count as a drag.
            _touchPointPx = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.PositionX, e.PositionY, _compressRatioToDiu);
            // Only a touch on the bar (not in the centre) drags the value.
            _isDragging = _touchPointPx.Distance(CenterPx) > BarInnerRadiusPx * 0.6;
        }

        void OnDrag(object sender, DragEventArgs e)
        {
            if (!IsEnabled || !_isDragging)
            {
                return;
            }

            // The drag distance is converted the same way as a position, then added to the stored
            // point.
            var distance = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.DistanceX, e.DistanceY, _compressRatioToDiu);
            _touchPointPx = new Point(_touchPointPx.X + distance.X, _touchPointPx.Y + distance.Y);
            // Set on every move; the command waits for the touch to end.
            Value = GetValueFromPoint(_touchPointPx);
        }

        void OnTouchEnded(object sender, EventArgs e)
        {
            // A touch that never started a drag does not run the command.
            if (!_isDragging)
            {
                return;
            }

            _isDragging = false;
            // The command gets no parameter; its target reads the bound Value.
            if (TouchEndedCommand != null && TouchEndedCommand.CanExecute(null))
            {
                TouchEndedCommand.Execute(null);
            }
        }

        void OnTapped(object sender, PositionEventArgs e)
        {
            if (!IsEnabled)
            {
                return;
            }

            var pointPx = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.PositionX, e.PositionY, _compressRatioToDiu);
            Command command = null;
            // Minus is tested first, so a point inside both squares counts as minus.
            if (GraphicalHelper.IsPointInRect(MinusRectPx, pointPx))
            {
                command = MinusPressedCommand;
            }
            else if (GraphicalHelper.IsPointInRect(PlusRectPx, pointPx))
            {
                command = PlusPressedCommand;
            }

            // Taps outside both squares neither run a command nor restart the delay.
            if (command == null)
            {
                return;
            }

            if (command.CanExecute(null))
            {
                command.Execute(null);
            }

            // Started after every plus or minus tap, even one whose command refused to run.
            StartPlusMinusDelay();
        }

        /// <summary>
        /// Runs PlusMinusDelayedCommand once PlusMinusDelay has passed since the last press, so a
        /// burst of presses ends in one run.
        /// </summary>
        void StartPlusMinusDelay()
        {
            // Each tap pushes the deadline back, even while a timer is already running.
            _lastPlusMinusPress = DateTime.Now;
            if (_isPlusMinusTimerRunning)
            {
                return;
            }

            _isPlusMinusTimerRunning = true;
            // Polls every 250 ms, so the command runs between 2 and about 2.25 s after the last
            // tap. For example, taps at 0 s and 1 s lead to a run between 3 and 3.25 s.
            Device.StartTimer(TimeSpan.FromMilliseconds(250), () =>
            {
                if (DateTime.Now - _lastPlusMinusPress < PlusMinusDelay)
                {
                    // Returning true keeps the timer going.
                    return true;
                }

                // Cleared before the command runs, so a tap during or after it starts a fresh
                // timer.
                _isPlusMinusTimerRunning = false;
                if (PlusMinusDelayedCommand != null && PlusMinusDelayedCommand.CanExecute(null))
                {
                    PlusMinusDelayedCommand.Execute(null);
                }

                // Returning false stops this timer.
                return false;
            });
        }
    }
}
