/*
 * Draws a horizontal slider on a SkiaSharp canvas whose thumb snaps to a discrete list,
 * PossibleValues, built by SliderHelper.GetValues from MinValue, MaxValue, Step and the static
 * step functions. The thumb's pixel x-position (_pressedXPx) and Value are kept in step:
 * GetDistanceFromValue turns Value's ratio within PossibleValues into a position, and
 * GetValueFromPosition turns a position's ratio along the bar back into an item. A touch starts in
 * OnTouchBegan, which decides whether a drag may move the thumb. OnDrag or OnTapped then set Value
 * while _isDragOrPress is true, so only ShownValue changes. OnTouchEnded commits ShownValue into
 * Value and may run TouchEndedCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SkiaSharp;
using Xamarin.Essentials;
using SkiaSharp.Views.Forms;
using SharedHelpers;
using Color = Xamarin.Forms.Color;

namespace SharedProjectQuamemex.SkiasVisuals.SharedProjectQuamemex.SkiasVisuals;

/// <summary>
/// T must support CompareTo because Value is compared with ShownValue and with the new bounds.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public class StepSlider<T> : ViewGesturesTranslateXOnly, ISliderGeneric<T> where T : IEquatable<T>, IComparable<T>
{
   /// <summary>
   /// this adds one step to an item. Used to determine all possible values based on the given start, end and step variables.
   /// The  default value for value types is T + Step
   /// </summary>
   public static Func<T, T, T>? AddStepFunc { get; set; }

   /// <summary>
   /// this checks whether a possible value to be used by the slider is valid. The default value
   /// for value types is always true.
   /// </summary>
   public static Func<T, bool>? IsStepValidFunc { get; set; }
   /// <summary>
   /// Returns true while the vertical movement summed in OnDrag is at least the horizontal
   /// movement; both totals are reset in OnTouchBegan.
   /// </summary>
   public override Func<bool> ShouldDoSimultaneouslyOnIOsFunc
      => () => _totalDragX <= _totalDragY;

   /// <summary>
   /// Wires the gesture events to the handlers below and makes the SkiaSharp canvas the whole
   /// content, so every visual comes from PaintSurface.
   /// </summary>
   public StepSlider()
   {
      Tap += OnTapped;
      Drag += OnDrag;
      TouchBegan += OnTouchBegan;
      TouchEnded += OnTouchEnded;

      CanvasView = new SKCanvasView();
      CanvasView.PaintSurface += PaintSurface;
      Content = CanvasView;

      //invalidate surface if enabled property is changed
      PropertyChanged += delegate (object sender, PropertyChangedEventArgs args)
      {
         // The disabled overlay drawn in PaintSurface depends on IsEnabled, so a change must
         // trigger a repaint.
         if (args.PropertyName == IsEnabledProperty.PropertyName && CanvasView != null)
         {
            CanvasView.MyInvalidateSurface();
         }
      };
   }

   /// <summary>
   /// These convert device-independent sizes to pixels; with ratio 2, CircleRadius 10 and Width
   /// 200, the bar runs from 20 px to 380 px, giving BarWidthPx 360, so the thumb never overhangs
   /// either edge.
   /// </summary>
   private float BarThicknessPx => (float)(BarThickness * _compressRatioToDiu);
   private float CircleRadiusPx => (float)(CircleRadius * _compressRatioToDiu);
   private float BarWidthPx => (float)(BarEndPx - BarStartPx);
   private float BarStartPx => (float)((0 + CircleRadius) * _compressRatioToDiu);
   private float BarEndPx => (float)((Width - 0 - CircleRadius) * _compressRatioToDiu);
   private float HeightPx => (float)(Height * _compressRatioToDiu);

   public double CircleRadius
   {
      set => SetValue(CircleRadiusProperty, value);
      get => (double)GetValue(CircleRadiusProperty);
   }

   public static readonly BindableProperty CircleRadiusProperty = BindableProperty.Create(nameof(CircleRadius), typeof(double),
      typeof(StepSlider<T>), 0.0, BindingMode.OneWay);

   /// <summary>
   /// PossibleValuesProperty's change callback calls this setter again; the IsEqual check ends that
   /// second pass because the stored list already matches.
   /// </summary>
   public List<T>? PossibleValues
   {
      set
      {
         var pv = (List<T>?)GetValue(PossibleValuesProperty);
         if (value.IsEqual(pv))
            return;

         SetValue(PossibleValuesProperty, value);

         // A null list is stored but leaves the thumb position untouched, since
         // GetDistanceFromValue needs items to compute a ratio.
         if (value == null)
            return;

         _pressedXPx = GetDistanceFromValue();

         if (CanvasView != null)
            CanvasView.MyInvalidateSurface();
      }
      get => (List<T>?)GetValue(PossibleValuesProperty);
   }

   /// <summary>
   /// Input is ignored and the disabled overlay is drawn unless IsEnabled is true and there is at
   /// least one possible value.
   /// </summary>
   private bool GetIsEnabled() => PossibleValues != null && PossibleValues.Count > 0 && IsEnabled;

   public double BarThickness
   {
      set => SetValue(BarThicknessProperty, value);
      get => (double)GetValue(BarThicknessProperty);
   }

   public static readonly BindableProperty BarThicknessProperty = BindableProperty.Create(nameof(BarThickness),
      typeof(double), typeof(StepSlider<T>), 0.0, BindingMode.OneWay);
   /// <summary>
   /// bindableproperty of the possible displayed values depending of the step and the start and end properties
   /// </summary>
   public static readonly BindableProperty PossibleValuesProperty = BindableProperty.Create(nameof(PossibleValues),
      typeof(List<T>), typeof(StepSlider<T>), null, BindingMode.TwoWay,
      propertyChanged: (bindable, value, newValue) => ((StepSlider<T>)bindable).PossibleValues = (List<T>)newValue);

   private SKCanvasView? CanvasView;
   /// <summary>
   /// True only while a drag or tap is turning a position into a value; it makes the Value setter
   /// update ShownValue alone.
   /// </summary>
   private bool _isDragOrPress;
   /// <summary>
   /// Center x of the thumb in canvas pixels, also the right edge of the colored part of the bar.
   /// </summary>
   private double _pressedXPx;
   /// <summary>
   /// Canvas width at the last paint, compared on each paint to detect a resize.
   /// </summary>
   private int _lastWidthPx;
   /// <summary>
   /// Set by the first paint; before that the Value setter does not store into ValueProperty.
   /// </summary>
   private bool _initialized;

   private double _totalDragX;
   private double _totalDragY;
   private double _touchBeganX;

   /// <summary>
   /// Refreshed at the start of every paint, so the pixel helpers use the current ratio once
   /// drawing has begun.
   /// </summary>
   private double _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();
   /// <summary>
   /// Set when Value is actually stored and cleared when TouchEndedCommand runs, so the command
   /// fires once per change.
   /// </summary>
   private bool _wasValueChanged;
   /// <summary>
   /// Decided in OnTouchBegan; drags that start away from the thumb are ignored.
   /// </summary>
   private bool _canDrag;
   /// <summary>
   /// Extra height added in OnMeasure around the larger of the thumb and the bar.
   /// </summary>
   private double sliderExtraSpace = 10;

   /// <summary>
   /// Clears the canvas, then draws the grey bar, the gradient part up to the thumb, an optional
   /// border, the thumb and, when disabled, an overlay, in that order so later layers cover earlier
   /// ones.
   /// </summary>
   private void PaintSurface(object? sender, SKPaintSurfaceEventArgs e)
   {
      _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();

      e.Surface.Canvas.Clear();
      
      // The thumb position can only be computed once the canvas has a real size, so the first
      // paint derives it from Value.
      if (!_initialized)
      {
         _lastWidthPx = e.Info.Width;
         _pressedXPx = GetDistanceFromValue();
         _initialized = true;
      }

      //if size has changed
      if (_lastWidthPx != e.Info.Width)
      {
         _lastWidthPx = e.Info.Width;
         _pressedXPx = GetDistanceFromValue();
      }

    
      //bar- surface

      
      float top = (float)(HeightPx / 2 - BarThicknessPx / 2);
      // The bar is vertically centered; with HeightPx 60 and BarThicknessPx 8 it spans 26 to 34.
      float bottom = (float)(HeightPx / 2 + BarThicknessPx / 2);
      
      SKRect rect = new((float)BarStartPx, top, (float)BarEndPx, bottom);
      SKRect coloredRect = new((float)BarStartPx, top, (float)_pressedXPx, bottom);
      
      SKPaint dull = new()
      {
         Color = UnselectedBackground.ToSKColor()
      };

      e.Surface.Canvas.DrawRect(rect, dull);

      
      //vivid part of bar

      SKPaint paint = new ();

      var colors = new[]
      {
         MinColor.ToSKColor(),
         MaxColor.ToSKColor()
      };

      // The gradient spans the whole bar, not just the colored part, so the fill shows the slice
      // of MinColor-to-MaxColor that lies left of the thumb.
      SKPoint gradBottomLeft = new(rect.Left, rect.Bottom);
      SKPoint gradBottomRight = new(rect.Right, rect.Bottom);
      
      var shader = SKShader.CreateLinearGradient(gradBottomLeft, 
         gradBottomRight, colors, new float[]{0f, 1f}, SKShaderTileMode.Clamp);
      
      paint.Shader = shader;
      e.Surface.Canvas.DrawRect(coloredRect, paint);
      
      //draw border
      if (Math.Abs(BorderThickness) > 0.01)
      {
         // The border is stroked only when BorderThickness differs from zero by more than 0.01.
         SKPaint borderPaint = new()
         {
            Color = BorderColor.ToSKColor(),
            IsStroke = true,
            StrokeWidth = BorderThickness,
         };
         e.Surface.Canvas.DrawRect(rect, borderPaint);
      }
      
      //Circle:

      SKPaint accentPaint = new ()
      {
         Color = CircleColor.ToSKColor(),
         IsAntialias = true
      };
      
      
      // The thumb sits on the bar's vertical middle at the current _pressedXPx.
      e.Surface.Canvas.DrawCircle((float)_pressedXPx, rect.MidY , (float)CircleRadiusPx, accentPaint);

      //the disabled foreground is drawn on top of the slider
      //draw disable 

      if (!GetIsEnabled())
      {
         // Drawn last so the overlay covers the whole slider.
         GraphicalHelper.DrawDisableForeground((int)e.Info.Width, (int)e.Info.Height, e.Surface.Canvas);
      }
   }


   /// <summary>
   /// Height is the larger of the thumb diameter and the bordered bar plus the extra space;
   /// CircleRadius 12, BarThickness 6 and BorderThickness 1 give max(24, 8) + 10 = 34; an unbounded
   /// width falls back to 150.
   /// </summary>
   protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
   {
      var height = Math.Max(CircleRadius * 2, BarThickness + BorderThickness*2f) + sliderExtraSpace;
      //HeighRequest(30) does not work, hence this solution
      if (Double.IsInfinity(widthConstraint))
         return new SizeRequest(new Size(150, height));

      return new SizeRequest(new Size(widthConstraint, height));
   }
   
   /// <summary>
   /// this is not an implicit property since otherwise no real value would be received until the slider is initialized
   /// (which seems not to happen until it is displayed). Therefore a custom version of this cannot be created.
   /// </summary>
   public T MinValue
   {
      // Stores the bound, moves the thumb when Value is below it and items exist, then rebuilds
      // PossibleValues from the new minimum, whose setter repositions and repaints.
      set
      {
         SetValue(MinValueProperty, value);

         if(Value.CompareTo(value) < 0)
         {
            if(PossibleValues != null && PossibleValues.Count != 0)
            {
               _pressedXPx = GetDistanceFromValue();
            }
         }

         PossibleValues = SliderHelper.GetValues(value, MaxValue, Step, AddStepFunc, IsStepValidFunc);
      }
      get => (T)GetValue(MinValueProperty);
   }

   /// <summary>
   /// Changes made through the bindable property, such as bindings, are routed into the MinValue
   /// setter so PossibleValues is rebuilt.
   /// </summary>
   public static readonly BindableProperty MinValueProperty = BindableProperty.Create(nameof(MinValue),
      typeof(T), typeof(StepSlider<T>), default(T), BindingMode.TwoWay,
      propertyChanged: (bindable, value, newValue) => ((StepSlider<T>)bindable).MinValue = (T)newValue);

   /// <summary>
   /// Change callback for MaxValueProperty; it routes binding changes into the MaxValue setter so
   /// PossibleValues is rebuilt.
   /// </summary>
   static void Test(BindableObject bindable, object oldvalue, object newvalue)
   {
      ((StepSlider<T>)bindable).MaxValue = (T)newvalue;
   }

   /// <summary>
   /// this is not an implicit property since otherwise no real value would be received until the slider is initialized
   /// (which seems not to happen until it is displayed). Therefore a custom version of this cannot be created.
   /// </summary>
   public T MaxValue
   {
      set
      {
         SetValue(MaxValueProperty, value);

         if (Value.CompareTo(value) > 1)
         {
            _pressedXPx = GetDistanceFromValue();
         }

         // Rebuilds PossibleValues from MinValue, the new maximum and Step.
         PossibleValues = SliderHelper.GetValues(MinValue, value, Step, AddStepFunc, IsStepValidFunc);
      }
      get => (T)GetValue(MaxValueProperty);
   }

   public static readonly BindableProperty MaxValueProperty = BindableProperty.Create(nameof(MaxValue),
      typeof(T), typeof(StepSlider<T>), default(T), BindingMode.TwoWay, 
      propertyChanged: Test);

   /// <summary>
   /// this value is updated immediately and can be updated by calling the set method. It does not
   /// check if the value is part of the possible values.
   /// </summary>
   public T ShownValue
   {
      // Plain storage; during drags and taps it holds the value under the thumb until OnTouchEnded
      // copies it into Value.
      set => SetValue(ShownValueProperty, value);
      get => (T)GetValue(ShownValueProperty);
   }

   public static readonly BindableProperty ShownValueProperty = BindableProperty.Create(nameof(ShownValue),
      typeof(T), typeof(StepSlider<T>), default(T), BindingMode.OneWay);

   public T Value
   {
      set
      {
         //to make sure the binding does not overwrite the calculatd value 
         //touch by user will always be calculated
         if (_isDragOrPress)
         {
            // During a touch the computed value goes only to ShownValue, so a binding update
            // cannot override the user's position.
            ShownValue = value;
            return;
         }
            
         if ( value.CompareTo(Value) != 0)
         {
            // Before the first paint a different value is not stored, though ShownValue below
            // still follows it.
            if (_initialized)
            {
               _wasValueChanged = true;
               SetValue(ValueProperty, value);

            }
         }

         // ShownValue mirrors each value that reaches this point outside a touch.
         if (value.CompareTo(ShownValue) != 0)
         {
            ShownValue = value;
         }
      }
      get => (T)GetValue(ValueProperty);
   }

   /// <summary>
   /// When Value changes outside a touch and items exist, the thumb moves to the value and Value is
   /// snapped to the item at that position; the re-entered setter stops once the snapped value
   /// equals the stored one.
   /// </summary>
   public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(T),
      typeof(StepSlider<T>), default(T), BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) =>
      {
         var slider = (StepSlider<T>)bindable;
         if (!slider._isDragOrPress &&
             slider.PossibleValues != null &&
             slider.PossibleValues.Count > 0)
         {
            slider._pressedXPx = slider.GetDistanceFromValue();
            var possibleNewValue = slider.GetValueFromPosition(slider._pressedXPx);
            slider.Value = possibleNewValue;

            if(slider.CanvasView != null)
               slider.CanvasView.MyInvalidateSurface();
         }
      });

   public Color MinColor
   {
      set => SetValue(MinColorProperty, value);
      get => (Color)GetValue(MinColorProperty);
   }

   public static readonly BindableProperty MinColorProperty = BindableProperty.Create(nameof(MinColor),
      typeof(Color), typeof(StepSlider<T>), default(Color), BindingMode.OneWay);

   public Color MaxColor
   {
      set => SetValue(MaxColorProperty, value);

      get => (Color)GetValue(MaxColorProperty);
   }
   public static readonly BindableProperty MaxColorProperty = BindableProperty.Create(nameof(MaxColor),
      typeof(Color), typeof(StepSlider<T>), default(Color), BindingMode.OneWay);

   /// <summary>
   /// Used both as the border's stroke width and twice in OnMeasure's height.
   /// </summary>
   public float BorderThickness
   {
      set => SetValue(BorderThicknessProperty, value);

      get => (float)GetValue(BorderThicknessProperty);
   }
   public static readonly BindableProperty BorderThicknessProperty = BindableProperty.Create(nameof(BorderThickness),
      typeof(float), typeof(StepSlider<T>), 0f, BindingMode.OneWay);

   public Color BorderColor
   {
      set => SetValue(BorderColorProperty, value);

      get => (Color)GetValue(BorderColorProperty);
   }
   public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor),
      typeof(Color), typeof(StepSlider<T>), default(Color), BindingMode.OneWay);

   public Color UnselectedBackground
   {
      set => SetValue(UnselectedBackgroundProperty, value);

      get => (Color)GetValue(UnselectedBackgroundProperty);
   }
   public static readonly BindableProperty UnselectedBackgroundProperty = BindableProperty.Create(nameof(UnselectedBackground),
      typeof(Color), typeof(StepSlider<T>), default(Color), BindingMode.OneWay);

   public Color CircleColor
   {
      set => SetValue(CircleColorProperty, value);
      get => (Color)GetValue(CircleColorProperty);
   }
   public static readonly BindableProperty CircleColorProperty = BindableProperty.Create(nameof(CircleColor),
      typeof(Color), typeof(StepSlider<T>), default(Color), BindingMode.OneWay);

   /// <summary>
   /// Read only when MinValue or MaxValue is assigned, where it is passed to
   /// SliderHelper.GetValues.
   /// </summary>
   public T Step
   {
      set => SetValue(StepProperty, value);
      get => (T)GetValue(StepProperty);
   }

   public static readonly BindableProperty StepProperty = BindableProperty.Create(nameof(Step), typeof(T),
      typeof(StepSlider<T>), default(T), BindingMode.OneWay);

   /// <summary>
   /// Passed both to the command's CanExecute and to Execute.
   /// </summary>
   public object? TouchEndedCommandParam
   {
      set => SetValue(TouchEndedCommandParamProperty, value);
      get => GetValue(TouchEndedCommandParamProperty);
   }

   public static readonly BindableProperty TouchEndedCommandParamProperty =
      BindableProperty.Create(nameof(TouchEndedCommandParam),
      typeof(object), typeof(StepSlider<T>), null, BindingMode.OneWay);

   public Command? TouchEndedCommand
   {
      set => SetValue(TouchEndedCommandProperty, value);
      get => (Command?)GetValue(TouchEndedCommandProperty);
   }

   public static readonly BindableProperty TouchEndedCommandProperty =
      BindableProperty.Create(nameof(TouchEndedCommand), typeof(Command), typeof(StepSlider<T>),
         default(Command), BindingMode.OneWay);
   
   /// <summary>
   /// Maps Value's ratio within PossibleValues onto the bar; ratio 0.5 on a bar from 20 to 380 px
   /// gives 0.5 * 360 + 20 = 200.
   /// </summary>
   public double GetDistanceFromValue()
   {
      var valueRatio = SliderHelper.GetRatioFromItem(Value, PossibleValues);

      return (valueRatio * BarWidthPx) + BarStartPx;
   }

   /// <summary>
   /// Inverse of GetDistanceFromValue: x = 200 on that bar gives ratio 0.5, which SliderHelper
   /// turns into an item; with no items it returns MinValue.
   /// </summary>
   private T GetValueFromPosition(double positionX)
   {
      if (PossibleValues == null || PossibleValues.Count == 0)
      {
         return MinValue;
      }
      
      var newRatio = (positionX - BarStartPx) / BarWidthPx;
      var element = SliderHelper.GetItemFromRatio(newRatio, PossibleValues);

      return element;
   }

   /// <summary>
   /// A tap inside the bar moves the thumb to the tapped item and commits it through OnTouchEnded.
   /// </summary>
   private void OnTapped(object sender, PositionEventArgs e)
   {
      if (!GetIsEnabled())
         return;
      
      var pxPosition = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.PositionX, e.PositionY, _compressRatioToDiu);
      var xPositionPx = pxPosition.X;
      
      // The accepted range matches the bar, from CircleRadiusPx to the width in pixels minus
      // CircleRadiusPx, both ends excluded.
      if(xPositionPx > CircleRadiusPx &&
         xPositionPx < Width * _compressRatioToDiu - CircleRadiusPx)
      {
         _isDragOrPress = true;
         _pressedXPx = xPositionPx;
         if(PossibleValues != null)
            Value = GetValueFromPosition(_pressedXPx);

         // Value has not been committed yet here, so this uses the previous value; OnTouchEnded
         // recomputes the position after committing ShownValue.
         _pressedXPx = GetDistanceFromValue();
         _isDragOrPress = false;

         OnTouchEnded(sender, null);
         
         if(CanvasView != null)
            CanvasView.MyInvalidateSurface();
      }
   }

   private void OnDrag(object sender, DragEventArgs e)
   {
      if (!GetIsEnabled())
         return;

      // Only drags that began within RadiusForTouchPx of the thumb may move it.
      if (!_canDrag)
         return;
      
      // DistanceX is added to the current position, so it is treated as the movement since the
      // previous drag event.
      var draggedPointsConverted = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.DistanceX, e.DistanceY, _compressRatioToDiu);
      double draggedX = draggedPointsConverted.X;
      double draggedY = draggedPointsConverted.Y;
      
      _totalDragX += Math.Abs(draggedX);
      _totalDragY += Math.Abs(draggedY);
      
      // A move that would leave the bar is skipped entirely, leaving the thumb where it was.
      if (_pressedXPx + draggedX > BarStartPx &&
          _pressedXPx + draggedX < BarEndPx)
      {
         _isDragOrPress = true;
         _pressedXPx += draggedX;
         Value = GetValueFromPosition(_pressedXPx);

         if(CanvasView != null)
            CanvasView.MyInvalidateSurface();
         
         _isDragOrPress = false;
      }
   }

   /// <summary>
   /// gets called when mouse is given off
   /// </summary>
   private void OnTouchEnded(object sender, EventArgs? e)
   {
      if (!GetIsEnabled())
         return;

      // Commits the value gathered during the touch; with _isDragOrPress false the setter stores
      // it and flags a change if it differs.
      Value = ShownValue;

      _pressedXPx = GetDistanceFromValue();
      if(CanvasView != null)
         CanvasView.MyInvalidateSurface();

      ExecuteTouchEndedCommand();
   }

   /// <summary>
   /// Runs the command only if it exists, CanExecute allows it and a value was stored since the
   /// last run.
   /// </summary>
   private void ExecuteTouchEndedCommand()
   {
      if (TouchEndedCommand != null && TouchEndedCommand.CanExecute(TouchEndedCommandParam) && _wasValueChanged)
      {
         _wasValueChanged = false;
         TouchEndedCommand.Execute(TouchEndedCommandParam);
      }
   }

   private void OnTouchBegan(object sender, PositionEventArgs e)
   {
      _totalDragX = 0;
      _totalDragY = 0;
      
      _touchBeganX = 
         GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.PositionX, e.PositionY, _compressRatioToDiu).X;
      
      // A drag is allowed only when the touch starts within RadiusForTouchPx of the thumb center.
      _canDrag = Math.Abs(_touchBeganX - _pressedXPx) < (GraphicalConstants.RadiusForTouchPx);
   }
}
