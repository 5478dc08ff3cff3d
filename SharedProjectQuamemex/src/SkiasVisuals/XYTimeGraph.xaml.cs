/*
 * Draws one day's time/temperature schedule on a SkiaSharp canvas and lets the user drag its
 * points in edit mode. The Program and Day bindable properties select DayData, and Min, Max,
 * MaxTime and Orientation map entries to pixels. OnPaint draws the grid and rebuilds the
 * pixel-space graphItems cache from DayData.TimeTemperatureEntries when the cache is null or the
 * shared sizeChanged flag is set. It then picks a time, TUV or temperature drawer from the
 * program's mode. OnTouchBegan selects the item nearest the touch, OnDragg moves, splits or merges
 * items in pixel space, and OnTouchEnded writes the items back into the entries and runs
 * TouchEndedCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharedHelpers.ExtensionMethods;
using static SharedProjectQuamemex.CustomTypes.DayOfWeek;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.SharedConstants;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.SkiasVisuals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class XYTimeGraph : ViewGestures
    {
        /// <summary>
        /// Thickness in device-independent units; StrokeThicknessPx multiplies it by the
        /// DIU-to-pixel ratio.
        /// </summary>
        public static readonly BindableProperty StrokeThicknessProperty = BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(XYTimeGraph), default(double));
        /// <summary>
        /// Besides this callback, IsViewOnly makes the touch and drag handlers return early, swaps
        /// the grid spacing in OnPaint, and hides lines and handles. The callback only chooses
        /// which of two WinManipulationMode values is set.
        /// </summary>
        public static readonly BindableProperty IsViewOnlyProperty = BindableProperty.Create(nameof(IsViewOnly), typeof(bool), typeof(XYTimeGraph), default(bool), BindingMode.OneWay, null, (bindable, value, newValue) =>
        {
            if ((bool)newValue)
            {
                ((XYTimeGraph)bindable).WinManipulationMode = 65536;
            }
            else
            {
                ((XYTimeGraph)bindable).WinManipulationMode = 65535;
            }
        });
        public static readonly BindableProperty CircleRadiusProperty = BindableProperty.Create(nameof(CircleRadius), typeof(double), typeof(XYTimeGraph), default(double));
        public static readonly BindableProperty MinMaxTextColorProperty = BindableProperty.Create(nameof(MinMaxTextColor), typeof(Color), typeof(XYTimeGraph));
        public static readonly BindableProperty TouchEndedCommandProperty = BindableProperty.Create(nameof(TouchEndedCommand), typeof(Command), typeof(XYTimeGraph));
        public static readonly BindableProperty ElementMarginProperty = BindableProperty.Create(nameof(ElementMargin), typeof(Thickness),
            typeof(XYTimeGraph));
        public static readonly BindableProperty MaxTimeProperty = BindableProperty.Create(nameof(MaxTime), typeof(TimeSpan), typeof(XYTimeGraph));
        public static readonly BindableProperty TextHeightProperty = BindableProperty.Create(nameof(TextHeight), typeof(double), typeof(XYTimeGraph));
        public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand), typeof(Command<XYTimeGraph>), typeof(XYTimeGraph));
        /// <summary>
        /// textPaint is only created here, so TextColor must be set before any label drawing, which
        /// sets TextSize on it. NormalFontWidth, the measured width of a sample time string, is
        /// used to centre labels horizontally on a point.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(XYTimeGraph), propertyChanged: (bindable, value, newValue) =>
        {
            if (newValue != null)
            {
                var xyTimedGraph = ((XYTimeGraph)bindable);
                xyTimedGraph.textPaint = new SKPaint { Color = ((Color)newValue).ToSKColor(), Typeface = GraphicalHelper.GetTypeFaceFontFamily() };
                xyTimedGraph.NormalFontWidth = xyTimedGraph.textPaint.MeasureText("23:50");
            }
        });
        public static readonly BindableProperty CircleColorProperty = BindableProperty.Create(nameof(CircleColor), typeof(Color), typeof(XYTimeGraph));
       

        /// <summary>
        /// Ring sizes are fixed DIU amounts scaled to pixels; with a ratio of 3 the ring is 6 px
        /// wide and sits 15 px beyond the handle radius.
        /// </summary>
        public double RingWidthPx => 2 * _compressRatioToDiu;
        public double RingOffsetPx => 5 * _compressRatioToDiu;

        /// <summary>
        /// Pixel sizes derive from the view's DIU size, so they change whenever Width, Height or
        /// the ratio changes.
        /// </summary>
        public float WidthPx => (float)(Width * _compressRatioToDiu);

        public float HeightPx => (float)(Height * _compressRatioToDiu);

        public double StrokeThicknessPx
        {
            get
            {
                return StrokeThickness * _compressRatioToDiu;
            }
        }
        public float CircleRadiusPx => (float)(CircleRadius * _compressRatioToDiu);

        /// <summary>
        /// Refreshed in OnSizeChanged; every *Px member depends on it.
        /// </summary>
        private double _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();
        /// <summary>
        /// Counts drag events that report ShouldInvalidate, so that only every third one repaints.
        /// </summary>
        int dragIndex = 0;
        /// <summary>
        /// -1 means the last touch did not land on an item; otherwise an index into graphItems,
        /// which drag splits and merges keep shifting.
        /// </summary>
        int selectedSkPointIndex = -1;
        /// <summary>
        /// Shared dirty flag. Anything that changes the mapping from entries to pixels sets it, and
        /// OnPaint clears it when it rebuilds graphItems.
        /// </summary>
        private bool sizeChanged;
        /// <summary>
        /// Pixel-space items built from the day's entries. Dragging edits them in place, and they
        /// only reach DayData again in OnTouchEnded.
        /// </summary>
        List<GraphItem> graphItems;

        /// <summary>
        /// Chosen at touch start: true drags along X, false along Y, which also allows splitting
        /// and merging.
        /// </summary>
        bool isMovingX = true;
        /// <summary>
        /// True from a touch that lands on an item until the touch ends; DrawNotViewOnlyGraph uses
        /// it to show only the selected item's labels.
        /// </summary>
        bool isTouchOrDrag;
        /// <summary>
        /// Set when the touched item stands for several coinciding points; the first drag event
        /// consumes it to split one point off.
        /// </summary>
        bool isMultipointTouched;

        SKPaint singlePointLinePaint = new SKPaint { Color = Color.White.ToSKColor() };
        SKPaint multiPointLinePaint;
        SKPaint textPaint;
        SKPaint timeRectPaint;

        /// <summary>
        /// Graph area from ElementMargin. For example, with ratio 2, Width 200, Height 100 and
        /// margins left 10, top 5, bottom 5: startX 20, startY 10, width 400-20-20=360, height
        /// 200-10-10=180, endX 380, endY 190.
        /// </summary>
        float graphStartXPx => (float)(ElementMargin.Left * _compressRatioToDiu);
        float graphEndXPx => graphStartXPx + graphWidthPx;
        float graphEndYPx => graphStartYPx + graphHeightPx;
        float graphStartYPx => (float)(ElementMargin.Top * _compressRatioToDiu);
        float graphHeightPx => (float)(HeightPx - _compressRatioToDiu * ElementMargin.Bottom - graphStartYPx);
        float graphWidthPx => (float)(WidthPx - graphStartXPx - ElementMargin.Left * _compressRatioToDiu);

        /// <summary>
        /// While true, OnDragg ignores events; OnTouchEnded resets it to false.
        /// </summary>
        bool multipoinUpAded;
        public XYTimeGraph()
        {
            InitializeComponent();
            // The rectangle paint must exist before the first paint, because the temperature
            // drawers use it.
            GetTempRectPaint();

            // Multipoint lines and rings use this 5-DIU stroke so they stand out from single-point
            // lines.
            multiPointLinePaint = new SKPaint { StrokeWidth = (float)(5 * _compressRatioToDiu), Color = Color.White.ToSKColor() };

            // Enabling or disabling needs a repaint because OnPaint draws a disabled overlay.
            PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == IsEnabledProperty.PropertyName && CanvasView != null)
                {
                    CanvasView.MyInvalidateSurface();
                }

                // A repaint is only requested when the view becomes visible, not when it hides.
                if (args.PropertyName == IsVisibleProperty.PropertyName)
                {
                    if (IsVisible)
                    {
                        CanvasView.MyInvalidateSurface();
                    }
                }
            };

            // Repaints every 50 seconds so the current-time line moves. Returning false stops the
            // timer, which happens once the canvas has an empty size.
            Device.StartTimer(TimeSpan.FromSeconds(50), () =>
            {
                CanvasView.MyInvalidateSurface();
                return !CanvasView.CanvasSize.IsEmpty;
            });
        }

        SKShader linearGradient;


        /// <summary>
        /// The gradient endpoints depend on the pixel size, so the paint is rebuilt along with the
        /// ratio and the cache flag.
        /// </summary>
        void OnSizeChanged(object sender, EventArgs e)
        {
            _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();
            sizeChanged = true;
            GetTempRectPaint();
        }

        /// <summary>
        /// Horizontal: a vertical gradient from MaxColor at the top to MinColor at the bottom over
        /// the whole height. Vertical: MinColor to MaxColor across the graph width. Clamp holds the
        /// end colours outside the range. MinColor and MaxColor are only read here, so changing
        /// them shows after the next size change.
        /// </summary>
        void GetTempRectPaint()
        {
            if (Orientation == GraphOrientation.Horizontal)
            {
                linearGradient = SKShader.CreateLinearGradient(
                    new SKPoint(0, 0),
                    new SKPoint(0, HeightPx),
                    new[]
                    {
                        MaxColor.ToSKColor(),
                        MinColor.ToSKColor(),
                    },
                    new[] {0.0f, 1.0f},
                    SKShaderTileMode.Clamp);
            }
            else
            {
                linearGradient = SKShader.CreateLinearGradient(
                    new SKPoint(graphStartXPx, graphStartYPx),
                    new SKPoint(graphStartXPx + graphWidthPx, graphStartYPx),
                    new[]
                    {
                        MinColor.ToSKColor(),
                        MaxColor.ToSKColor(),
                    },
                    new[] { 0.0f, 1.0f },
                    SKShaderTileMode.Clamp);
            }

            // One shared shader means each filled rectangle is coloured by where it sits on
            // screen, not by its own value.
            tempRectPaint = new SKPaint
            {
                Shader = linearGradient
            };
        }

        /// <summary>
        /// Extra gap above the dragged point's temperature label, added on top of the handle
        /// radius.
        /// </summary>
        public double SpecialPlaceForTempTextWhenDratingPx => 10 * _compressRatioToDiu;

        public double StrokeThickness
        {
            get => (double)GetValue(StrokeThicknessProperty);
            set => SetValue(StrokeThicknessProperty, value);
        }

        /// <summary>
        /// The lambda reads IsViewOnly each time it is called, so later changes are seen.
        /// </summary>
        public override Func<bool> ShouldDoSimultaneouslyOnIOsFunc => () => IsViewOnly;

       

        public bool IsViewOnly
        {
            get => (bool)GetValue(IsViewOnlyProperty);
            set => SetValue(IsViewOnlyProperty, value);
        }

        public double CircleRadius
        {
            get => (double)GetValue(CircleRadiusProperty);
            set => SetValue(CircleRadiusProperty, value);
        }

        public Color MinMaxTextColor
        {
            get => (Color)GetValue(MinMaxTextColorProperty);
            set => SetValue(MinMaxTextColorProperty, value);
        }

        public Command TouchEndedCommand
        {
            get => (Command)GetValue(TouchEndedCommandProperty);
            set => SetValue(TouchEndedCommandProperty, value);
        }

        public Thickness ElementMargin
        {
            get => (Thickness)GetValue(ElementMarginProperty);
            set => SetValue(ElementMarginProperty, value);
        }
        public TimeSpan MaxTime
        {
            get => (TimeSpan)GetValue(MaxTimeProperty);
            set => SetValue(MaxTimeProperty, value);
        }

        public double TextHeight
        {
            get => (double)GetValue(TextHeightProperty);
            set => SetValue(TextHeightProperty, value);
        }

        public Command<XYTimeGraph> TappedCommand
        {
            get => (Command<XYTimeGraph>)GetValue(TappedCommandProperty);
            set => SetValue(TappedCommandProperty, value);
        }
        public float NormalFontWidth { get; set; }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public Color CircleColor
        {
            get => (Color)GetValue(CircleColorProperty);
            set => SetValue(CircleColorProperty, value);
        }

        /// <summary>
        /// The entry that precedes this day's first entry. It is watched so that editing it
        /// repaints the graph.
        /// </summary>
        TimeTemperatureEntryModel _PreviousTimeTemp;
        public TimeTemperatureEntryModel PreviousTimeTemp
        {
            get => _PreviousTimeTemp;

            // Detaches from the old entry before attaching to the new one. OnPaint assigns this
            // property on every paint, so the handler never piles up on one entry.
            set
            {
                if (_PreviousTimeTemp != null)
                {
                    _PreviousTimeTemp.PropertyChanged -= PreviousTimeTempChanged;
                }

                _PreviousTimeTemp = value;

                if (value != null)
                {
                    value.PropertyChanged += PreviousTimeTempChanged;
                }
            }
        }

        /// <summary>
        /// Any change on the preceding entry affects the first segment, so the cache is rebuilt.
        /// </summary>
        void PreviousTimeTempChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            InvalidateSurface(this, e);
        }

        /// <summary>
        /// A reordered entry list changes every item's position, so the cache is flagged for a
        /// rebuild.
        /// </summary>
        private void ItemsSorted(object sender, EventArgs e)
        {
            sizeChanged = true;
            CanvasView.MyInvalidateSurface();
        }

        SKPaint tempRectPaint;

        public MyDayOfWeek Day
        {
            get => (MyDayOfWeek)GetValue(DayProperty);
            set => SetValue(DayProperty, value);
        }

        /// <summary>
        /// Resolved from Day and Program on each access, so it can be null while either is unset.
        /// </summary>
        public DayDataModel DayData => Day.GetCurrentDayData(Program);

        /// <summary>
        /// On a day change, removes and then adds the ItemsSorted handler on the current DayData so
        /// it is attached once, flags a rebuild and repaints.
        /// </summary>
        public static readonly BindableProperty DayProperty = BindableProperty.Create(nameof(Day), typeof(MyDayOfWeek), typeof(XYTimeGraph), MyDayOfWeek.Monday, BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) =>
        {
            var instance = (XYTimeGraph)bindable;
            if (instance.DayData != null)
            {
                instance.DayData.ItemsSorted -= instance.ItemsSorted;
            }

            if (newValue != null)
            {
                instance.Day = (MyDayOfWeek)newValue;
                
                if (instance.DayData != null)
                {
                    instance.DayData.ItemsSorted += instance.ItemsSorted;
                }
                instance.sizeChanged = true;
                instance.CanvasView.MyInvalidateSurface();

            }
        });

        /// <summary>
        /// Maps one entry to a pixel point using the current range, steps, graph area, orientation,
        /// mode and MaxTime. The index is only passed through; callers use -1 for the preceding
        /// entry and 0 for the time line.
        /// </summary>
        public GraphItem GetGraphItem(TimeTemperatureEntryModel timeTemp, int timeTempIndex)
        {
            return new GraphItem(timeTemp.Temperature, timeTemp.Time, Max, Min, graphHeightPx, graphWidthPx, TempStep, TimeStep, graphStartXPx, graphStartYPx, Orientation, timeTempIndex, Program.IsTuvModeSelected, MaxTime);
        }

        public Color CurrentTimeLineColor
        {
            get => (Color)GetValue(CurrentTimeLineColorProperty);
            set => SetValue(CurrentTimeLineColorProperty, value);
        }

        /// <summary>
        /// Horizontal puts time on X and temperature on Y; vertical swaps them, as the drawers and
        /// DrawCurrentTimeLine show.
        /// </summary>
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(GraphOrientation),
            typeof(XYTimeGraph),
            GraphOrientation.Horizontal);


        public GraphOrientation Orientation
        {
            get => (GraphOrientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        public static readonly BindableProperty CurrentTimeLineColorProperty = BindableProperty.Create(nameof(CurrentTimeLineColor), typeof(Color),
            typeof(XYTimeGraph), Color.White);

        /// <summary>
        /// Values set through a binding arrive here. Assigning through the CLR property runs its
        /// setter, which sets sizeChanged; the equal value does not fire this callback again.
        /// </summary>
        public static readonly BindableProperty MinProperty = BindableProperty.Create(nameof(MinProperty), typeof(double), typeof(XYTimeGraph), 0.0, BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) =>
        {
            var xy = (XYTimeGraph)bindable;
            xy.Min = (double)newValue;
            xy.CanvasView.MyInvalidateSurface();
        });

        public static readonly BindableProperty MaxProperty = BindableProperty.Create(nameof(Max), typeof(double), typeof(XYTimeGraph), 0.0, BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) =>
        {
            var xy = (XYTimeGraph)bindable;
            xy.Max = (double)newValue;
            xy.CanvasView.MyInvalidateSurface();
        });



        /// <summary>
        /// A range change moves every item vertically or horizontally, so the cache is flagged.
        /// </summary>
        public double Min
        {
            get => (double)GetValue(MinProperty);
            set
            {
                sizeChanged = true;
                SetValue(MinProperty, value);
            }
        }
        public double Max
        {
            get => (double)GetValue(MaxProperty);
            set
            {
                SetValue(MaxProperty, value);
                sizeChanged = true;
            }
        }
        
        /// <summary>
        /// Flags a rebuild, detaches the handlers, then assigns through the CLR setter. That way a
        /// binding-set Program also gets the Min/Max bindings, the subscription and MaxTime.
        /// </summary>
        public static readonly BindableProperty ProgramProperty =BindableProperty.Create(nameof(Program), typeof(ProgramModel), typeof(Graph), null, BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) =>
        {
            var instance = (XYTimeGraph)bindable;
            instance.sizeChanged = true;
            if (instance.DayData != null)
            {
                instance.DayData.ItemsSorted -= instance.ItemsSorted;
            }

            if (value != null)
            {
                ((ProgramModel)value).PropertyChanged -= instance.ProgramPropChanged;
            }

            instance.Program = (ProgramModel)newValue;
            if (instance.DayData != null && newValue != null)
            {
                instance.DayData.ItemsSorted += instance.ItemsSorted;
            }

            instance.CanvasView.MyInvalidateSurface();
        });
       
        /// <summary>
        /// The setter detaches from the old program and then stores the new one. It rebinds Min and
        /// Max and subscribes, removing first so the handler is never attached twice. It then sets
        /// MaxTime: a full day in TUV mode, 23:50 otherwise.
        /// </summary>
        public ProgramModel Program
        {
            get => (ProgramModel)GetValue(ProgramProperty);
            set
            {
                var old = Program;
                if (old != null)
                {
                    old.PropertyChanged -= ProgramPropChanged;
                }

                SetValue(ProgramProperty, value);


                if (value != null)
                {
                    RaiseMinMaxTemp();

                    value.PropertyChanged -= ProgramPropChanged;
                    value.PropertyChanged += ProgramPropChanged;

                    if (value.IsTuvModeSelected)
                    {

                        MaxTime = TimeSpan.FromDays(1);
                    }
                    else
                    {
                        MaxTime = new TimeSpan(23, 50, 0);
                    }
                }
                CanvasView.MyInvalidateSurface();
            }
        }

        /// <summary>
        /// Binds Min and Max to the shared ComProtocolConfig range for the current mode, replacing
        /// earlier bindings. The null check is only true when Program is null.
        /// </summary>
        void RaiseMinMaxTemp()
        {
            if (Program?.IsTuvModeSelected == null)
            {
                return;
            }

            if (Program.IsTuvModeSelected)
            {
                SetBinding(MaxProperty, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.MaxTuvTemp)));
                SetBinding(MinProperty, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.MinTuvTemp)));
            }
            else
            {
                SetBinding(MaxProperty, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.TempRangeMax)));
                SetBinding(MinProperty, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.TempRangeMin)));
            }
        }

        /// <summary>
        /// A mode toggle changes MaxTime and the temperature range and drops the cache outright.
        /// Every other program property change still flags a rebuild and repaints.
        /// </summary>
        private void ProgramPropChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ProgramModel.IsTuvModeSelected))
            {
                if (Program?.IsTuvModeSelected == null)
                    return;

                if (Program.IsTuvModeSelected)
                {
                    MaxTime = TimeSpan.FromDays(1);
                }
                else
                {
                    MaxTime = new TimeSpan(23, 50, 0);
                }
                RaiseMinMaxTemp();
                graphItems = null;
            }

            sizeChanged = true;
            CanvasView.MyInvalidateSurface();
        }

        /// <summary>
        /// Handler form of "rebuild and repaint", shared by PreviousTimeTempChanged.
        /// </summary>
        void InvalidateSurface(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            sizeChanged = true;
            CanvasView.MyInvalidateSurface();
        }

        public static readonly BindableProperty MinColorProperty = BindableProperty.Create(nameof(MinColor), typeof(Color), typeof(Graph));

        public Color MinColor
        {
            get => (Color)GetValue(MinColorProperty);
            set => SetValue(MinColorProperty, value);
        }

        public static readonly BindableProperty MaxColorProperty = BindableProperty.Create(nameof(MaxColor), typeof(Color), typeof(Graph));

        public Color MaxColor
        {
            get => (Color)GetValue(MaxColorProperty);
            set => SetValue(MaxColorProperty, value);
        }

        /// <summary>
        /// Run from OnTapped alongside TappedCommand, with this view as parameter.
        /// </summary>
        public static readonly BindableProperty TappedOnEnabledCommandProperty = BindableProperty.Create(nameof(TappedOnEnabledCommand), typeof(Command), typeof(XYTimeGraph));

        public Command TappedOnEnabledCommand
        {
            get => (Command)GetValue(TappedOnEnabledCommandProperty);
            set => SetValue(TappedOnEnabledCommandProperty, value);
        }

        /// <summary>
        /// Runs with a null parameter, and only when CanExecute(null) allows it.
        /// </summary>
        void ExecuteTouchEndedCommand()
        {
            if (TouchEndedCommand != null && TouchEndedCommand.CanExecute(null))
            {
                TouchEndedCommand.Execute(null);
            }
        }


        /// <summary>
        /// Each item expands to Multipoint+1 consecutive slots (z runs from -1 to Multipoint-1). In
        /// time mode an even slot writes Time and Temperature and an odd slot writes TimeOff of
        /// entry slot/2. For example, items with Multipoint 0, 1, 0 fill slots 0-3: entry0 Time,
        /// entry0 TimeOff, entry1 Time, entry1 TimeOff. In temperature mode each slot is one whole
        /// entry.
        /// </summary>
        void LoadValuesFromGraphItems(List<GraphItem> graphItems, bool isTimeMode)
        {
            if (graphItems == null)
            {
                return;
            }

            var index = 0;
            foreach (var graphItem in graphItems)
            {
                for (var z = -1; z < graphItem.Multipoint; z++)
                {

                    if (isTimeMode)
                    {
                        if (index % 2 == 0)
                        {
                            DayData.TimeTemperatureEntries[index / 2].Time = graphItem.Time;
                            DayData.TimeTemperatureEntries[index / 2].Temperature = graphItem.Temp;
                        }
                        else
                        {
                            DayData.TimeTemperatureEntries[index / 2].TimeOff = graphItem.Time;
                        }
                    }
                    else
                    {
                        DayData.TimeTemperatureEntries[index].Time = graphItem.Time;
                        DayData.TimeTemperatureEntries[index].Temperature = graphItem.Temp;
                    }

                    index++;
                }

            }

            if (isTimeMode)
            {
                // Listeners are told about TimeOff only on the entry at index 5, so time mode
                // needs at least six entries here.
                DayData.TimeTemperatureEntries[5].RaisePropertyChanged(nameof(TimeTemperatureEntryModel.TimeOff));
            }
        }

        /// <summary>
        /// Takes the local time of day, clamps it to MaxTime and maps it through GetGraphItem,
        /// using Min as a dummy temperature. Horizontal draws a full-height line at the point's X;
        /// vertical draws a line across the graph at its Y. For example, at 23:55 with MaxTime
        /// 23:50 the line is drawn at 23:50.
        /// </summary>
        void DrawCurrentTimeLine(SKCanvas surfaceCanvas)
        {
            var dateTimeNow = DateTime.Now;
            var time = new TimeSpan(dateTimeNow.Hour, dateTimeNow.Minute, dateTimeNow.Second);
            var skPaint = new SKPaint
            {
                Color = CurrentTimeLineColor.ToSKColor(),
                StrokeWidth = 2
            };

            time = new TimeSpan(Math.Min(MaxTime.Ticks, time.Ticks));
            var point = GetGraphItem(new TimeTemperatureEntryModel { Id = 0, DayDataModelId = 0, Temperature = Min, Time = time }, 0).Point;
            if (Orientation == GraphOrientation.Horizontal)
            {
                var graphValue = point.X;
                surfaceCanvas.DrawLine(graphValue, 0, graphValue, HeightPx - 0, skPaint);
            }
            else
            {
                var graphValue = point.Y;
                surfaceCanvas.DrawLine(graphStartXPx, graphValue, graphEndXPx, graphValue, skPaint);
            }
        }

        /// <summary>
        /// Converts the touch to pixels and finds the smallest vertical distance to any item. It
        /// then refinds that item with a 0.01 tolerance, which picks the first of several equally
        /// close items. Program is non-null here because graphItems is only built when Program is
        /// set.
        /// </summary>
        private void OnTouchBegan(object sender, PositionEventArgs e)
        {
            if (IsViewOnly)
            {
                return;
            }

            var pressedPointPx = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.PositionX, e.PositionY, _compressRatioToDiu);
            if (graphItems == null)
            {
                return;
            }

            var minY = graphItems.Min(p => Math.Abs(p.Point.Y - pressedPointPx.Y));
            var graphItem = graphItems.First(x => Math.Abs(Math.Abs(x.Point.Y - pressedPointPx.Y) - minY) < 0.01);

            // Only a touch within RadiusForTouchPx vertically selects the item. X-dragging also
            // needs the touch within the radius horizontally, and is never allowed in time mode.
            if (Math.Abs(graphItem.Point.Y - pressedPointPx.Y) < GraphicalConstants.RadiusForTouchPx)
            {
                isMovingX = Math.Abs(graphItem.Point.X - pressedPointPx.X) < GraphicalConstants.RadiusForTouchPx && !Program.IsTimeMode;
                selectedSkPointIndex = graphItems.IndexOf(graphItem);
                isTouchOrDrag = true;
                isMultipointTouched = graphItem.Multipoint != 0;
            }
            else
            {
                selectedSkPointIndex = -1;
            }
        }

        /// <summary>
        /// Taps act only in view-only mode on an enabled view; both commands receive this view.
        /// </summary>
        void OnTapped(object sender, PositionEventArgs e)
        {
            if (IsViewOnly && IsEnabled)
            {
                TappedOnEnabledCommand?.Execute(this);
                TappedCommand?.Execute(this);
            }
        }

        void OnPaint(object sender, SKPaintSurfaceEventArgs e)
        {
            e.Surface.Canvas.Clear();

            //nastavljene ure - prikaz
            var maxticks = IsViewOnly ? TimeSpan.FromHours(3).Ticks : TimeSpan.FromMinutes(90).Ticks;
            // Grid spacing counts: in view-only mode 23:50 / 3 h ≈ 7.94, otherwise 23:50 / 90 min
            // ≈ 15.89. deltaY splits the range in five, so Max 30 and Min 5 give 5. The two values
            // are passed in swapped order depending on IsViewOnly.
            var deltaX = (double)new TimeSpan(23, 50, 0).Ticks / (double)maxticks;
            var deltaY = (float)((Max - Min) / 5);

            GraphicalHelper.DrawGrid(graphWidthPx - 1, graphHeightPx - 1, graphStartXPx,
            graphStartYPx, IsViewOnly ? deltaY : deltaX,
            IsViewOnly ? deltaX : deltaY, e.Surface.Canvas, new SKPaint
            {
                Color = SharedVisualConstants.GreyColorElementsAndUnselected.ToSKColor(),
                IsStroke = true,
                StrokeWidth = 1
            }
                , SharedVisualConstants.PageBackground.ToSKColor(), 0);

            // The grid is drawn even when there is no data to show.
            if (DayData == null || Program == null)
            {
                return;
            }


            // Rebuilding here, rather than in each change handler, batches many property changes
            // into one rebuild per frame.
            if (graphItems == null || sizeChanged)
            {
                sizeChanged = false;
                graphItems = GraphItem.GetItems(DayData.TimeTemperatureEntries, Max, Min, graphWidthPx, graphHeightPx, TempStep, TimeStep, graphStartXPx, graphStartYPx, Orientation, Program.IsTimeMode, Program.IsTuvModeSelected, MaxTime);
            }

            // Recomputed every paint. Assigning through the property moves the change subscription
            // onto the current preceding entry.
            PreviousTimeTemp = DayData.TimeTemperatureEntries.FirstOrDefault().GetPreviousTimeTemp(DayData, Program.DayDatas);


            if (PreviousTimeTemp == null)
            {
                throw new Exception("previous time temp is null");
            }

            // View-only and edit mode share the same three drawers; edit mode adds labels in
            // DrawNotViewOnlyGraph.
            if (IsViewOnly)
            {
                if (Program.IsTimeMode)
                {
                    DrawTimeGraphItems(e);
                }
                else if (Program.IsTuvModeSelected)
                {
                    DrawTuvProgramGraphItems(e, PreviousTimeTemp);
                }
                else
                {
                    DrawTempGraphItems(e, PreviousTimeTemp);
                }
            }
            else
            {
                DrawNotViewOnlyGraph(e, PreviousTimeTemp);
            }


            // The time line is drawn over the items and the disabled overlay over everything, so
            // their order matters.
            if (DayData.IsCurrentlyActive)
            {
                DrawCurrentTimeLine(e.Surface.Canvas);
            }

            if (!IsEnabled)
            {
                GraphicalHelper.DrawDisableForeground(e.Info.Width, e.Info.Width, e.Surface.Canvas);
            }
        }

        /// <summary>
        /// Step fill. The first rectangle starts at the graph edge, at the preceding entry's level,
        /// so the day opens with the temperature carried over. Each item closes the rectangle begun
        /// at the previous point, and the last one runs to the graph end.
        /// </summary>
        private void DrawTempGraphItems(SKPaintSurfaceEventArgs e, TimeTemperatureEntryModel previouTimeTemp)
        {
            SKPoint previousPoint;
            if (Orientation == GraphOrientation.Horizontal)
            {
                previousPoint = new SKPoint(graphStartXPx, GetGraphItem(previouTimeTemp, -1).Point.Y);
            }
            else
            {
                previousPoint = new SKPoint(GetGraphItem(previouTimeTemp, -1).Point.X, graphStartYPx);
            }

            foreach (var graphItem in graphItems)
            {
                var tempRect = GetGraphRect(previousPoint, graphItem.Point);
                e.Surface.Canvas.DrawRect(tempRect, tempRectPaint);
                previousPoint = graphItem.Point;
            }

            var lastRect = GetGraphRect(previousPoint, new SKPoint(graphEndXPx, graphEndYPx));
            e.Surface.Canvas.DrawRect(lastRect, tempRectPaint);

            // Lines and handles go on top of all fills so no rectangle hides them.
            if (!IsViewOnly)
            {
                foreach (var graphItem in graphItems)
                {
                    DrawLineForGraphItem(graphItem, e);
                    DrawCircleHandlers(e, graphItem);
                }
            }
        }

        /// <summary>
        /// TUV mode works in one-hour steps; other modes use the shared constant. The value is
        /// passed to GraphItem together with TempStep.
        /// </summary>
        TimeSpan TimeStep
        {
            get
            {
                if (Program == null || !Program.IsTuvModeSelected)
                {
                    return SharedDataConstants.TimeStep;
                }
                else
                {
                    return TimeSpan.FromHours(1);
                }
            }
        }

        /// <summary>
        /// 0.5 degree steps normally, 1.0 in TUV mode.
        /// </summary>
        double TempStep
        {
            get
            {
                if (Program == null || !Program.IsTuvModeSelected)
                {
                    return 0.5;
                }
                else
                {
                    return 1.0;
                }
            }
        }

        /// <summary>
        /// On/off bands. The starting state comes from the previous day: its item with the latest
        /// time decides, through GetIsGreenSelectedBasedOnLast, whether the day opens red.
        /// </summary>
        private void DrawTimeGraphItems(SKPaintSurfaceEventArgs e)
        {
            var previousDayData = DayData.GetPreviousDayData(Program.DayDatas);
            var previousDayGraphItems = GraphItem.GetItems(previousDayData.TimeTemperatureEntries, Max, Min, graphWidthPx, graphHeightPx, TempStep, TimeStep, graphStartXPx, graphStartYPx, Orientation, Program.IsTimeMode, Program.IsTuvModeSelected, MaxTime);
            var lastmulti = previousDayGraphItems.FirstOrDefault(x => x.Time == previousDayGraphItems.Max(p => p.Time));

            var previousIsGreenSelected = false;
            if (lastmulti != null)
            {
                previousIsGreenSelected = GetIsGreenSelectedBasedOnLast(lastmulti.Multipoint);
            }

            LoadSkPaintBasedOnIsOnStart(previousIsGreenSelected);

            var start = new SKPoint(graphStartXPx, graphStartYPx);
            var i = -1;
            foreach (var graphItem in graphItems)
            {
                i++;
                var point = GetGraphRect(start, graphItem.Point);
                e.Surface.Canvas.DrawRect(point, timeRectPaint);

                // The first band has already been drawn with the inherited state; the state is
                // then reset to off before the items' toggles apply.
                if (i == 0)
                {
                    previousIsGreenSelected = false;
                }

                // An item stands for Multipoint+1 switch points. An even Multipoint is an odd
                // count and flips the state; for example, Multipoint 1 is two coinciding switches
                // and leaves it unchanged.
                if (graphItem.Multipoint % 2 == 0)
                {
                    previousIsGreenSelected = !previousIsGreenSelected;
                }

                LoadSkPaintBasedOnIsOnStart(previousIsGreenSelected);
                start = graphItem.Point;
            }

            // The closing band's state is taken from the last item's Multipoint rather than the
            // running toggle.
            previousIsGreenSelected = GetIsGreenSelectedBasedOnLast(graphItems.Last().Multipoint);
            LoadSkPaintBasedOnIsOnStart(previousIsGreenSelected);
            var lastPoint = GetGraphRect(start, new SKPoint(graphEndXPx, graphEndYPx));
            e.Surface.Canvas.DrawRect(lastPoint, timeRectPaint);

            foreach (var graphItem in graphItems)
            {
                DrawLineForGraphItem(graphItem, e);
            }
        }

        /// <summary>
        /// Alternating bands. The segment before the first item is never painted. Each item with an
        /// even Multipoint flips whether the next segment is filled, and there is no closing
        /// segment to the graph end.
        /// </summary>
        private void DrawTuvProgramGraphItems(SKPaintSurfaceEventArgs e, TimeTemperatureEntryModel previouTimeTemp)
        {
            SKPoint previousPoint;
            if (Orientation == GraphOrientation.Horizontal)
            {
                previousPoint = new SKPoint(graphStartXPx, GetGraphItem(previouTimeTemp, -1).Point.Y);
            }
            else
            {
                previousPoint = new SKPoint(GetGraphItem(previouTimeTemp, -1).Point.X, graphStartYPx);
            }


            var i = -1;
            var paintSecondRect = true;

            foreach (var graphItem in graphItems)
            {
                i++;

                if (i == 0)
                {
                    paintSecondRect = false;
                }
                // When paintSecondRect is false the rectangle is degenerate and is not drawn
                // anyway.
                var tempRect = GetGraphRect(previousPoint, graphItem.Point, paintSecondRect);


                if (paintSecondRect)
                {
                    e.Surface.Canvas.DrawRect(tempRect, tempRectPaint);
                }


                if (graphItem.Multipoint % 2 == 0)
                {
                    paintSecondRect = !paintSecondRect;
                }

                previousPoint = graphItem.Point;
            }

            foreach (var graphItem in graphItems)
            {
                DrawLineForGraphItem(graphItem, e);

                // Handles are drawn only for selectable items; lines for all of them.
                if (graphItem.IsSelectable)
                {
                    DrawCircleHandlers(e, graphItem);
                }
            }
        }
        

        /// <summary>
        /// Draws the mode's bands and then labels. During a drag only the selected item is
        /// labelled, in larger text; the bounds check covers index shifts caused by splits and
        /// merges.
        /// </summary>
        private void DrawNotViewOnlyGraph(SKPaintSurfaceEventArgs e, TimeTemperatureEntryModel previouTimeTemp)
        {
            if (Program.IsTimeMode)
            {
                DrawTimeGraphItems(e);
            }
            else if (Program.IsTuvModeSelected)
            {
                DrawTuvProgramGraphItems(e, previouTimeTemp);
            }
            else
            {
                DrawTempGraphItems(e, previouTimeTemp);
            }

            if (isTouchOrDrag)
            {
                if (selectedSkPointIndex >= 0 && selectedSkPointIndex < graphItems.Count)
                {
                    DrawSelectedPoint(e);
                }
            }
            else
            {
                DrawNotSelectedPoints(e);
            }
        }

        void DrawNotSelectedPoints(SKPaintSurfaceEventArgs e)
        {
            // Label size: TextHeight × ratio × 1.3333334 × 0.7; for example TextHeight 12 and
            // ratio 2 give about 22.4 px. DrawSelectedPoint drops the 0.7, giving 32 px.
            textPaint.TextSize = (float)(TextHeight * _compressRatioToDiu * 1.3333334f * 0.7);
            foreach (var graphItem in graphItems)
            {
                if (Orientation == GraphOrientation.Horizontal)
                {
                    // Horizontal: the time is centred on the point, and the temperature sits at
                    // the left margin on the item's height. The escaped colon is required in
                    // custom TimeSpan formats.
                    e.Surface.Canvas.DrawText(graphItem.Time.ToString("hh\\:mm"),
                        (float)(graphItem.Point.X - NormalFontWidth / 2), (float)graphItem.Point.Y, textPaint);
                    
                    if (!Program.IsTimeMode && graphItem.IsSelectable)
                    {
                        e.Surface.Canvas.DrawText(graphItem.Temp + "°", (float)(ElementMargin.Left * _compressRatioToDiu), graphItem.Point.Y,
                            textPaint);
                    }
                }
                else
                {
                    // Vertical: the temperature goes above the handle and the time at the left
                    // margin, 3 DIU above the item's line.
                    if (!Program.IsTimeMode && graphItem.IsSelectable)
                    {
                        e.Surface.Canvas.DrawText(graphItem.Temp + "°", (float)(graphItem.Point.X - NormalFontWidth / 2),
                            (float)(graphItem.Point.Y - CircleRadiusPx), textPaint);
                    }
                    e.Surface.Canvas.DrawText(graphItem.Time.MyToString(), (float)(ElementMargin.Left * _compressRatioToDiu),
                        (float)(graphItem.Point.Y - 3 * _compressRatioToDiu), textPaint);
                }
            }
        }

        void DrawSelectedPoint(SKPaintSurfaceEventArgs e)
        {
            // Full-size text for the dragged item. Its temperature is lifted by the handle radius
            // plus the extra gap so the finger does not cover it.
            textPaint.TextSize = (float)(TextHeight * _compressRatioToDiu * 1.3333334f);

            if (!Program.IsTimeMode && graphItems[selectedSkPointIndex].IsSelectable)
            {
                e.Surface.Canvas.DrawText(graphItems[selectedSkPointIndex].Temp + "°",
                    (float)(graphItems[selectedSkPointIndex].Point.X - NormalFontWidth / 2),
                    (float)(graphItems[selectedSkPointIndex].Point.Y - CircleRadiusPx -
                     SpecialPlaceForTempTextWhenDratingPx), textPaint);
            }
            e.Surface.Canvas.DrawText(graphItems[selectedSkPointIndex].Time.MyToString(), (float)(ElementMargin.Left * _compressRatioToDiu), graphItems[selectedSkPointIndex].Point.Y, textPaint);
        }

     
        //krogi za prestavljanje
        private void DrawCircleHandlers(SKPaintSurfaceEventArgs e, GraphItem graphItem)
        {
            // No handles in view-only mode. A multipoint item gets a ring around its dot to show
            // that several points coincide.
            if (IsViewOnly)
            {
                return;
            }
            if (graphItem.Multipoint > 0)
            {
                DrawMultiPointCircle(graphItem, e.Surface.Canvas);
            }
            e.Surface.Canvas.DrawCircle(graphItem.Point.X, graphItem.Point.Y, CircleRadiusPx,
                singlePointLinePaint);
        }

        void DrawMultiPointCircle(GraphItem graphItem, SKCanvas canvas)
        {
            GraphicalHelper.DrawRing(graphItem.Point.ToFormsPoint(), RingWidthPx, CircleRadiusPx + RingOffsetPx, canvas,
                multiPointLinePaint);
            canvas.DrawCircle(graphItem.Point.X, (float)graphItem.Point.Y, CircleRadiusPx, singlePointLinePaint);
        }

        /// <summary>
        /// An odd Multipoint (an even count of switch points) returns true, except 11, which
        /// returns false. For example, 1 returns true and 2 returns false.
        /// </summary>
        bool GetIsGreenSelectedBasedOnLast(int multipoint)
        {
            if (multipoint == 11)
            {
                return false;
            }

            return multipoint % 2 == 1;
        }

        /// <summary>
        /// Time mode gives a full-width band between the two positions on the time axis.
        /// Temperature and painted TUV segments run from the previous point's level to the bottom
        /// in horizontal orientation, or from the left edge to the previous point's X in vertical.
        /// Unpainted TUV segments give a zero-height or zero-width rectangle.
        /// </summary>
        SKRect GetGraphRect(SKPoint previousPoint, SKPoint newPoint, bool shouldBePained = true)
        {
            SKRect point;
            if (Program.IsTimeMode)
            {
                if (Orientation == GraphOrientation.Horizontal)
                {
                    point = new SKRect(previousPoint.X, graphStartYPx, newPoint.X, graphEndYPx);
                }
                else
                {
                    point = new SKRect(graphStartXPx, previousPoint.Y, graphEndXPx, newPoint.Y);
                }
            }
            else if (Program.IsTuvModeSelected)
            {
                if (shouldBePained)
                {
                    if (Orientation == GraphOrientation.Horizontal)
                    {
                        point = new SKRect(previousPoint.X, previousPoint.Y, newPoint.X, graphEndYPx);
                    }
                    else
                    {
                        point = new SKRect(graphStartXPx, previousPoint.Y, previousPoint.X, newPoint.Y);
                    }
                }
                else
                {
                    if (Orientation == GraphOrientation.Horizontal)
                    {
                        point = new SKRect(previousPoint.X, graphEndYPx, newPoint.X, graphEndYPx);
                    }
                    else
                    {
                        point = new SKRect(graphStartXPx, previousPoint.Y, graphStartXPx, newPoint.Y);
                    }
                }
            }
            else
            {
                if (Orientation == GraphOrientation.Horizontal)
                {
                    point = new SKRect(previousPoint.X, previousPoint.Y, newPoint.X, graphEndYPx);
                }
                else
                {
                    point = new SKRect(graphStartXPx, previousPoint.Y, previousPoint.X, newPoint.Y);
                }
            }

            return point;
        }


        /// <summary>
        /// A line across the whole graph width at the item's Y; multipoint items use the thicker
        /// paint.
        /// </summary>
        void DrawLineForGraphItem(GraphItem graphItem, SKPaintSurfaceEventArgs e)
        {
            if (IsViewOnly)
            {
                return;
            }

            if (graphItem.Multipoint > 0)
            {
                e.Surface.Canvas.DrawLine(graphStartXPx, graphItem.Point.Y, graphStartXPx + graphWidthPx,
                    graphItem.Point.Y,
                    multiPointLinePaint);
            }
            else
            {
                e.Surface.Canvas.DrawLine(graphStartXPx, graphItem.Point.Y, graphStartXPx + graphWidthPx,
                    graphItem.Point.Y,
                    singlePointLinePaint);
            }
        }

        /// <summary>
        /// Replaces timeRectPaint on each call: red when true, dark grey when false.
        /// </summary>
        void LoadSkPaintBasedOnIsOnStart(bool isOnStart)
        {

            timeRectPaint = new SKPaint();
            if (isOnStart)
            {
                timeRectPaint = new SKPaint { Color = Color.Red.ToSKColor() };
            }
            else
            {
                timeRectPaint = new SKPaint { Color = Color.DarkGray.ToSKColor() };
            }
        }

        /// <summary>
        /// In edit mode it ends the drag and writes the items into DayData before the next paint.
        /// Only then does the sizeChanged rebuild read the edited entries; afterwards
        /// TouchEndedCommand runs.
        /// </summary>
        void OnTouchEnded(object sender, EventArgs e)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (IsViewOnly)
            {
            }
            else
            {
                multipoinUpAded = false;
                sizeChanged = true;
                isTouchOrDrag = false;
                LoadValuesFromGraphItems(graphItems, Program.IsTimeMode);
                CanvasView.MyInvalidateSurface();
                ExecuteTouchEndedCommand();
            }
        }

        void OnDragg(object sender, DragEventArgs e)
        {
            if (!IsEnabled || multipoinUpAded)
            {
                return;
            }
            if (IsViewOnly)
            {
            }
            else
            {
                // Each event's distance is added to the point's current position, so distances are
                // treated as per-event deltas converted to pixels.
                var distances = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.DistanceX, e.DistanceY,
                    _compressRatioToDiu);

                if (isTouchOrDrag && selectedSkPointIndex != -1)
                {
                    if (selectedSkPointIndex >= graphItems.Count)
                    {
                        return;
                    }
                    var point = graphItems[selectedSkPointIndex].Point;

                    // Non-selectable items can only move along Y.
                    if (!graphItems[selectedSkPointIndex].IsSelectable)
                    {
                        isMovingX = false;
                    }
                    // On the first drag after touching a multipoint item along Y, one point is
                    // split off. The original keeps Multipoint-1 and a copy is inserted after it
                    // when dragging down, or before it when dragging up. Either way
                    // selectedSkPointIndex ends on the copy.
                    if (isMultipointTouched)
                    {
                        isMultipointTouched = false;
                        if (!isMovingX)
                        {
                            graphItems[selectedSkPointIndex].Multipoint--;
                            if (e.DistanceY > 0)
                            {
                                graphItems.Insert(selectedSkPointIndex + 1,
                                    new GraphItem(graphItems[selectedSkPointIndex]));
                                selectedSkPointIndex++;
                            }
                            else
                            {
                                graphItems.Insert(selectedSkPointIndex, new GraphItem(graphItems[selectedSkPointIndex]));
                            }
                        }
                    }

                    if (isMovingX)
                    {
                        // X moves are clamped to the graph's horizontal span.
                        if (graphItems[selectedSkPointIndex].Point.X + distances.X > graphStartXPx + graphWidthPx)
                        {
                            point.X = graphStartXPx + graphWidthPx;
                        }
                        else if (graphItems[selectedSkPointIndex].Point.X + distances.X < graphStartXPx)
                        {
                            point.X = graphStartXPx;
                        }
                        else
                        {
                            point.X = point.X + (float)distances.X;
                        }
                    }
                    else
                    {
                        // If the dragged item passes its next neighbour, the two merge: Multipoint
                        // becomes the sum + 1, keeping the slot count. For example, 0 and 0 give
                        // 1, which is two slots.
                        if (selectedSkPointIndex != graphItems.Count - 1)
                        {
                            if (graphItems[selectedSkPointIndex + 1].Point.Y < graphItems[selectedSkPointIndex].Point.Y)
                            {

                                graphItems[selectedSkPointIndex].Multipoint = graphItems[selectedSkPointIndex + 1].Multipoint + graphItems[selectedSkPointIndex].Multipoint + 1;
                                graphItems.RemoveAt(selectedSkPointIndex + 1);
                            }
                        }

                        // The same merge applies with the previous neighbour; removing it shifts
                        // the dragged item down one index, so the selection follows.
                        if (selectedSkPointIndex != 0)
                        {
                            if (graphItems[selectedSkPointIndex - 1].Point.Y > graphItems[selectedSkPointIndex].Point.Y)
                            {
                                graphItems[selectedSkPointIndex].Multipoint = graphItems[selectedSkPointIndex - 1].Multipoint + graphItems[selectedSkPointIndex].Multipoint + 1;
                                graphItems.RemoveAt(selectedSkPointIndex - 1);
                                selectedSkPointIndex--;
                            }
                        }

                        // Y moves are clamped to the graph's vertical span.
                        if (point.Y + distances.Y > graphStartYPx + graphHeightPx)
                        {
                            point.Y = graphStartYPx + graphHeightPx;
                        }
                        else if (point.Y + distances.Y < graphStartYPx)
                        {
                            point.Y = graphStartYPx;
                        }
                        else
                        {
                            point.Y = point.Y + (float)distances.Y;
                        }
                    }


                    // SKPoint is a struct, so the edited copy has to be stored back.
                    graphItems[selectedSkPointIndex].Point = point;

                    // The flag is cleared, and only every third such event repaints (dragIndex 0,
                    // 3, 6, ...), which limits redraws while dragging.
                    if (graphItems[selectedSkPointIndex].ShouldInvalidate)
                    {
                        graphItems[selectedSkPointIndex].ShouldInvalidate = false;
                        if (dragIndex++ % 3 == 0)
                        {
                            CanvasView.MyInvalidateSurface();
                        }
                    }
                }
            }
        }
    }
}
