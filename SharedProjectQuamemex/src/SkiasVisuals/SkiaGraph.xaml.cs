/*
 * Draws a zoomable, pannable chart of desired and actual temperatures and an output on/off bar
 * onto a SkiaSharp canvas, from a bound list of dated chart items. Bindable properties supply the
 * items, the temperature limits and the background colour; assigning a non-empty item list resets
 * the time window to the items' full span. The visible window lives in four backing fields whose
 * setters clamp it to the item dates and temperature limits. The drag and pinch handlers move or
 * scale that window and request a redraw on every third event. OnPaint recomputes the grid size
 * and steps, maps the sampled items to pixels with DateToX and TempToY, draws lines between them,
 * masks the margins and draws the labels last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using SharedProjectQuamemex.QuamemexModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.SkiasVisuals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SkiaGraph : ViewGestures
    {
        /// <summary>
        /// Multiplier from the view's device-independent units to canvas pixels. It scales Width,
        /// Height, the fixed margins and the font size below; for example, a ratio of 3 makes the
        /// 40-unit bottom margin 120 px.
        /// </summary>
        private double _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();


        public SkiaGraph()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Halving search over items sorted by date. It stops when item[index-1] &lt; ticks &lt;=
        /// item[index], or at the first or last index. Steps for 1000 items are 250, 125, 62, 31
        /// and so on, down to 1. Assumes ChartItemsCollection is non-null and ordered by
        /// ChartItemDate.
        /// </summary>
        private int FindIndexOf(long ticks)
        {
            const int baseStep = 4;
            // Starts in the middle. With Count 1 or 0, index is 0, so the loop ends at once and 0
            // is returned.
            int index = ChartItemsCollection.Count / 2;
            int indexAddTimes = 4;

            while (index != 0
                    && index != ChartItemsCollection.Count - 1
                    && (ChartItemsCollection[index - 1].ChartItemDate.Ticks >= ticks
                        || ChartItemsCollection[index].ChartItemDate.Ticks < ticks)
                )
            {
                // The step halves on each pass (Count/4, Count/8, ...) and never drops below 1, so
                // near the end the search walks one item at a time.
                int step = Math.Max(1, ChartItemsCollection.Count / indexAddTimes);
                indexAddTimes *= 2;
                // Repeated doubling passes 2^30 and overflows to a negative int. Resetting to
                // int.MaxValue keeps the step at 1 from then on.
                if (indexAddTimes < baseStep) indexAddTimes = int.MaxValue;

                if (ChartItemsCollection[index].ChartItemDate.Ticks < ticks)
                {
                    index += step;
                }
                else
                {
                    index -= step;
                }
            }

            return index;
        }

        private void OnPaint(object sender, SKPaintSurfaceEventArgs e)
        {
            // One column per 150 units of width, at least 1; for example, 900 px at ratio 2 gives
            // 900/300 = 3. There is one row per 75 units of height.
            int vertStepCount = Math.Max(1, (int)(WidthtPx / (150 * _compressRatioToDiu)));
            int horStepCount = (int)(HeightPx / (75 * _compressRatioToDiu));

            e.Surface.Canvas.Clear(BgColor.ToSKColor());
            // Tick and temperature distances between grid lines. These steps also space the label
            // lists built below.
            gridDateStepticks = (GraphMaxShownTicks - GraphMinShownTicks) / vertStepCount;
            gridTempStep = (GraphMaxShownTemp - GraphMinShowTemp) / horStepCount;

            // DrawGrid covers the area inside the margins and returns a total size, which is
            // passed on to DrawGridTexts at the end.
            GraphicalHelper.DrawGrid(
                new SKPoint(gridOffetLeftPx, gridOffetUpRightPx),
                new SKPoint(WidthtPx - gridOffetUpRightPx, HeightPx - gridOffetDownPx),
                horStepCount,
                vertStepCount,
                e.Surface.Canvas,
                new SKPaint()
                {
                    Color = new SKColor(250, 250, 255),
                },
                out var totalWidthPx,
                out var totalHeightPx
                );

            // Cached grid size. TempToY, DateToX and the drag and pinch handlers all use the
            // values from the last paint.
            gridHeightPx = HeightPx - gridOffetUpRightPx - gridOffetDownPx;
            gridWidthPx = WidthtPx - gridOffetUpRightPx - gridOffetLeftPx;
            List<double> tempList = new List<double>();
            List<DateTime> dateList;

            // Labels run from the shown minimum up to the shown maximum inclusive, one per grid
            // step.
            for (var item = GraphMinShowTemp; item <= GraphMaxShownTemp; item += gridTempStep)
            {
                tempList.Add(item);
            }

            dateList = new List<DateTime>();
            for (var item = GraphMinShownTicks; item <= GraphMaxShownTicks; item += gridDateStepticks)
            {
                dateList.Add(new DateTime(item));
            }

            if (ChartItemsCollection != null
                && ChartItemsCollection.Count > 1
                )
            {
                // One extra item on each side makes the lines enter and leave the grid from
                // outside it. Whatever is drawn in the margins is then painted over with BgColor
                // rectangles before the labels are drawn.
                int leftIndex = Math.Max(0, FindIndexOf(graphMinShownTicks) - 1);
                int rightIndex = Math.Min(FindIndexOf(graphMaxShownTicks) + 1, ChartItemsCollection.Count - 1);
                SKPaint grayLines = new SKPaint
                {
                    IsAntialias = true,
                    Color = new SKColor(255, 255, 255),
                    StrokeWidth = 5,
                };
                SKPaint tempLine = new SKPaint
                {
                    IsAntialias = true,
                    Color = new SKColor(255, 0, 0),
                    StrokeWidth = 5,
                };
                SKPaint isOutputOnPaint = new SKPaint
                {
                    IsAntialias = true,
                    Color = new SKColor(0, 255, 0),
                    StrokeWidth = 15
                };
                SKPaint isOutputOffPaint = new SKPaint
                {
                    IsAntialias = true,
                    Color = new SKColor(255, 0, 0),
                    StrokeWidth = 15
                };


                // Seeds the previous point. Each loop pass draws a segment from the previous point
                // to the current item.
                var previousModel = ChartItemsCollection.ElementAt(leftIndex);
                float previosX = DateToX(previousModel.ChartItemDate.Ticks);
                float previosDesiredY = TempToY(previousModel.DesiredTemp);
                float previosActualY = TempToY(previousModel.ActualTemp);
                // The output bar sits on the bottom grid edge, raised by half its 15 px stroke so
                // the whole stroke stays above the margin.
                float outputY = (float)HeightPx - gridOffetDownPx - isOutputOnPaint.StrokeWidth / 2;
                const int drawLimit = 100;
                // For example, 1000 items in view give a step of 10, and leftIndex 347 becomes
                // 340. The sampled indices stay on multiples of 10, so they do not change when the
                // view pans by a few items.
                int step = Math.Max(1, (rightIndex - leftIndex) / drawLimit); //When there are more items, than ~drawLimit/zoomLevel,
                                                                              //it dicates how many of them should be ignored (like only 10 % of available times in neraest view)
                leftIndex -= leftIndex % step;

                for (int index = leftIndex; index <= rightIndex; index += step)
                {
                    var itemDesired = ChartItemsCollection.ElementAt(index).DesiredTemp;
                    var itemActual = ChartItemsCollection.ElementAt(index).ActualTemp;
                    var model = ChartItemsCollection.ElementAt(index);

                    float hd = TempToY(itemDesired);
                    float ha = TempToY(itemActual);
                    float x = DateToX(model.ChartItemDate.Ticks);

                    // A gap of more than 3 minutes between neighbours is drawn as a drop to the
                    // bottom of the view, across and back up, for both series, with no output-bar
                    // segment. This is only checked when the step is 1, because sampled neighbours
                    // are step items apart.
                    if ((model.ChartItemDate - previousModel.ChartItemDate) > TimeSpan.FromMinutes(3)
                        && step == 1)
                    {

                        e.Surface.Canvas.DrawLine(previosX, previosDesiredY, previosX, (float)HeightPx, grayLines);
                        e.Surface.Canvas.DrawLine(previosX, (float)HeightPx, x, (float)HeightPx, grayLines);
                        e.Surface.Canvas.DrawLine(x, (float)HeightPx, x, hd, grayLines);

                        e.Surface.Canvas.DrawLine(previosX, previosActualY, previosX, (float)HeightPx, tempLine);
                        e.Surface.Canvas.DrawLine(previosX, (float)HeightPx, x, (float)HeightPx, tempLine);
                        e.Surface.Canvas.DrawLine(x, (float)HeightPx, x, ha, tempLine);

                    }
                    else
                    {
                        // Desired temperature is drawn as a step: flat at the previous value, then
                        // vertical at the new item. Actual temperature is a straight line between
                        // the two points.
                        e.Surface.Canvas.DrawLine(previosX, previosDesiredY, x, previosDesiredY, grayLines);
                        e.Surface.Canvas.DrawLine(x, previosDesiredY, x, (float)hd, grayLines);

                        e.Surface.Canvas.DrawLine(previosX, previosActualY, x, (float)ha, tempLine);

                        // The segment is green only when both ends are on; any segment touching an
                        // off item is red.
                        if (previousModel.IsOutputOn && model.IsOutputOn)
                        {
                            e.Surface.Canvas.DrawLine(previosX, outputY, x, (float)outputY, isOutputOnPaint);
                        }
                        else
                        {
                            e.Surface.Canvas.DrawLine(previosX, outputY, x, (float)outputY, isOutputOffPaint);
                        }
                    }

                    previosX = x - 1; //Make it begin about 1 pixel before this one to ensure it will join by slight overlap
                    previosDesiredY = hd;
                    previosActualY = ha;
                    previousModel = model;
                }
                
                //Наложить края
                var bgPaint = new SKPaint { Color = BgColor.ToSKColor() };

                //-Left
                e.Surface.Canvas.DrawRect(new SKRect(
                   0,
                   HeightPx,
                   (float)gridOffetLeftPx,
                   0),
                   bgPaint
                   );


                //-Right
                e.Surface.Canvas.DrawRect(new SKRect(
                       (float)(WidthtPx - gridOffetUpRightPx + 1),
                       HeightPx,
                       WidthtPx,
                       0),
                         bgPaint
                     );


                //-Up
                e.Surface.Canvas.DrawRect(new SKRect(
                    0,
                    0,
                    WidthtPx,
                    (float)gridOffetUpRightPx),
                    bgPaint
                    );


                //-Down
                e.Surface.Canvas.DrawRect(new SKRect(
                       0,
                       (float)(HeightPx - gridOffetDownPx + 1),
                       WidthtPx,
                       HeightPx),
                         bgPaint
                     );

            }

            // Labels are drawn after the margin masks so they stay visible. DrawGridTexts gets the
            // whole view area and the temperature and date lists built above.
            GraphicalHelper.DrawGridTexts(
                new SKPoint(0, 0),
                new SKPoint(WidthtPx, HeightPx),
                e.Surface.Canvas,
                tempList,
                new SKPaint()
                {
                    Color = new SKColor(255, 255, 255),
                    IsAntialias = true,
                    TextSize = (float)(20 * _compressRatioToDiu),
                    Typeface = GraphicalHelper.GetTypeFaceFontFamily(),
                },
                dateList,
                totalWidthPx,
                totalHeightPx,
                gridOffetDownPx
                );
        }


        #region Public fields binded within one room only

        /// <summary>
        /// A non-empty list resets the time window to run from the first to the last item date and
        /// requests a redraw; a null or empty list leaves everything as it was. Min is set before
        /// max, so the max setter works with a start already clamped to the new first item. With a
        /// single item, the min setter falls back to five days before now and the max setter
        /// ignores its value.
        /// </summary>
        public static readonly BindableProperty ChartItemsCollectionProperty = BindableProperty.Create(
            nameof(ChartItemsCollection),
            typeof(List<SkiaChartItemModel>),
            typeof(SkiaGraph),
            null,
            BindingMode.OneWay,
            propertyChanged: (bindable, value, newValue) =>
            {
                var items = (List<SkiaChartItemModel>)newValue;
                if (items == null || items.Count == 0)
                {
                    return;
                }

                var graph = (SkiaGraph)bindable;
                graph.GraphMinShownTicks = items[0].ChartItemDate.Ticks;
                graph.GraphMaxShownTicks = items.Last().ChartItemDate.Ticks;
                graph.CanvasView.MyInvalidateSurface();
            });

        /// <summary>
        /// The new lower limit becomes the shown minimum directly, and the GraphMinShowTemp setter
        /// clamps to this same limit.
        /// </summary>
        public static readonly BindableProperty GraphTotalMinTempProperty = BindableProperty.Create(
            nameof(GraphTotalMinTemp),
            typeof(double),
            typeof(SkiaGraph),
            0d,
            BindingMode.OneWay,
            propertyChanged: (bindable, value, newValue) =>
            {
                ((SkiaGraph)bindable).GraphMinShowTemp = (double)newValue;
            });

        /// <summary>
        /// The new upper limit becomes the shown maximum. Because the value equals the limit, the
        /// max setter does not shift the window.
        /// </summary>
        public static readonly BindableProperty GraphTotalMaxTempProperty = BindableProperty.Create(
            nameof(GraphTotalMaxTemp),
            typeof(double),
            typeof(SkiaGraph),
            0d,
            BindingMode.OneWay,
            propertyChanged: (bindable, value, newValue) =>
            {
                ((SkiaGraph)bindable).GraphMaxShownTemp = (double)newValue;
            });

        /// <summary>
        /// Used to clear the canvas and to paint the margin masks.
        /// </summary>
        public static readonly BindableProperty BgColorProperty = BindableProperty.Create(
            nameof(BgColor),
            typeof(Color),
            typeof(SkiaGraph),
            default(Color),
            BindingMode.OneWay);

        /// <summary>
        /// Items are read by index and assumed sorted by ChartItemDate. Only assigning a different
        /// list reference raises the property change that resets the window; changing the list's
        /// contents does not.
        /// </summary>
        public List<SkiaChartItemModel> ChartItemsCollection
        {
            get
            {
                return (List<SkiaChartItemModel>)GetValue(ChartItemsCollectionProperty);
            }
            set
            {
                SetValue(ChartItemsCollectionProperty, value);
            }
        }

        public double GraphTotalMinTemp
        {
            get
            {
                return (double)GetValue(GraphTotalMinTempProperty);
            }
            set
            {
                SetValue(GraphTotalMinTempProperty, value);
            }
        }
        public double GraphTotalMaxTemp
        {
            get
            {
                return (double)GetValue(GraphTotalMaxTempProperty);
            }
            set
            {
                SetValue(GraphTotalMaxTempProperty, value);
            }
        }


        public Color BgColor
        {
            get
            {
                return (Color)GetValue(BgColorProperty);
            }
            set
            {
                SetValue(BgColorProperty, value);
            }
        }

        #endregion



        /// <summary>
        /// Counts drag events so that only every third one redraws. The window itself is still
        /// updated on every event.
        /// </summary>
        int dragIndex = 0;
        private void OnDrag(object sender, DragEventArgs e)
        {
            // Drag is ignored while a pinch is active, so panning does not fight the zoom.
            if (isPinching)
            {
                return;
            }

            // The spans are captured before moving, so the window keeps its size even when a
            // setter clamps one end.
            double tempRange = shownGraphTempRange;
            long timeRange = shownTimeRange;

            var touchedPx = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.DistanceX, e.DistanceY, _compressRatioToDiu);

            // Values per grid pixel, taken from the last painted grid size. For example, 10
            // degrees over 500 px is 0.02 per pixel, so a 50 px vertical drag moves the window by
            // 1 degree.
            double onePixelTemp = (GraphMaxShownTemp - GraphMinShowTemp) / gridHeightPx;
            double onePixelDate = (GraphMaxShownTicks - GraphMinShownTicks) / gridWidthPx;
            double yDraggedTemp = onePixelTemp * touchedPx.Y;

            // A positive Y distance raises both temperature bounds and a positive X distance
            // lowers both date bounds. Min is set first because its setter clamps to the floor;
            // max = min + span then follows, and its setter shifts min back down if the ceiling is
            // passed.
            GraphMinShowTemp += yDraggedTemp;
            GraphMaxShownTemp = GraphMinShowTemp + tempRange;
            
            GraphMinShownTicks -= (long)(onePixelDate * touchedPx.X);
            GraphMaxShownTicks = GraphMinShownTicks + timeRange;

            if (dragIndex++ % 3 == 0)
            {
                CanvasView.MyInvalidateSurface();
            }
        }
        
        /// <summary>
        /// Current spans of the window, read by drag and zoom before they change it.
        /// </summary>
        double shownGraphTempRange => graphMaxShownTemp - GraphMinShowTemp;

        long shownTimeRange => GraphMaxShownTicks - GraphMinShownTicks;



        /// <summary>
        /// A zero backing field means no window has been set, so the getter falls back to five days
        /// before now. The setter clamps the start to the first item's date; with fewer than two
        /// items it ignores the value and uses five days before now.
        /// </summary>
        public long GraphMinShownTicks
        {
            get
            {
                if (graphMinShownTicks == 0)
                    return DateTime.Now.AddDays(-5).Ticks;
                return graphMinShownTicks;
            }
            set
            {
                if (ChartItemsCollection != null && ChartItemsCollection.Count > 1)
                {
                    graphMinShownTicks = Math.Max(value, ChartItemsCollection[0].ChartItemDate.Ticks);
                }
                else
                {
                    graphMinShownTicks = DateTime.Now.AddDays(-5).Ticks;
                }
            }
        }
        /// <summary>
        /// Falls back to five days after now while unset. With fewer than two items the setter
        /// ignores the value. Past the last item date, it moves the whole window back so it ends
        /// there and keeps its width: with items up to tick 100, min 60 and a new max of 120, max
        /// becomes 100 and min 40.
        /// </summary>
        public long GraphMaxShownTicks
        {
            get
            {
                if (graphMaxShownTicks == 0)
                    return DateTime.Now.AddDays(5).Ticks;
                return graphMaxShownTicks;
            }
            set
            {
                if (ChartItemsCollection != null && ChartItemsCollection.Count > 1)
                {
                    if (value > ChartItemsCollection.Last().ChartItemDate.Ticks)
                    {
                        long diff = value - GraphMinShownTicks;
                        value = ChartItemsCollection.Last().ChartItemDate.Ticks;
                        GraphMinShownTicks = value - diff;
                    }

                    graphMaxShownTicks = value;
                }
            }
        }

        public double GraphMinShowTemp
        {
            get
            {
                return graphMinShowTemp;
            }

            set
            {
                // Only the lower limit is enforced here; the upper limit is handled by the max
                // setter, which shifts the window down.
                graphMinShowTemp = Math.Max(value, GraphTotalMinTemp);
            }
        }

        public double GraphMaxShownTemp
        {
            get
            {
                return graphMaxShownTemp;
            }

            // Past the upper limit, the window is shifted down and keeps its span: with limits
            // 0..40, min 30 and a new max of 50, max becomes 40 and min 20.
            set
            {
                if (value > GraphTotalMaxTemp)
                {
                    double diff = value - GraphMinShowTemp;
                    value = GraphTotalMaxTemp;
                    GraphMinShowTemp = value - diff;
                }

                graphMaxShownTemp = value;
            }
        }
        /// <summary>
        /// Grid size in pixels inside the margins, set on each paint and zero until the first
        /// paint.
        /// </summary>
        double gridWidthPx;
        double gridHeightPx;
        double gridTempStep; //Distance between each color / text							  
        /// <summary>
        /// Backing fields of the shown window; zero ticks mean unset, as the getters show.
        /// </summary>
        long graphMinShownTicks;
        long graphMaxShownTicks;
        double graphMinShowTemp;
        double graphMaxShownTemp;
        /// <summary>
        /// Tick distance between vertical grid lines, which is also the spacing of the date labels.
        /// </summary>
        long gridDateStepticks;
        
        /// <summary>
        /// Margins in units, scaled to pixels. gridOffetUpRightPx serves both the top and the right
        /// edge.
        /// </summary>
        float gridOffetDownPx => (float)((40 * _compressRatioToDiu));
        float gridOffetLeftPx => (float)((55 * _compressRatioToDiu));
        float gridOffetUpRightPx => (float)((15 * _compressRatioToDiu));
        /// <summary>
        /// View size converted to canvas pixels.
        /// </summary>
        float HeightPx => (float)(Height * _compressRatioToDiu);
        float WidthtPx => (float)(Width * _compressRatioToDiu);
       
        /// <summary>
        /// Inverse of the vertical mapping. A y at the top margin gives the shown maximum, and a y
        /// one grid height lower gives the minimum.
        /// </summary>
        private double YToTemp(double y)
        {
            return (GraphMinShowTemp + ((1 - (y - gridOffetUpRightPx) / gridHeightPx) * (GraphMaxShownTemp - GraphMinShowTemp)));
        }

        private float TempToY(double temp)
        {
            // Maps the shown minimum to 20 + gridHeightPx and the maximum to 20, so higher
            // temperatures sit nearer the top. For example, grid height 400 and range 10..30 put
            // 25 at 20 + 0.25*400 = 120.
            return (float)(20 + ((1-((temp - GraphMinShowTemp) / (GraphMaxShownTemp - GraphMinShowTemp))) * gridHeightPx));
        }
        /// <summary>
        /// Inverse of DateToX: the left grid edge gives the shown start and the right edge gives
        /// the shown end.
        /// </summary>
        private long XToDate(double x)
        {
            return (long)((GraphMinShownTicks) + ((x - gridOffetLeftPx) / gridWidthPx) * (GraphMaxShownTicks - GraphMinShownTicks));
        }

        private float DateToX(long dateTicks)
        {
            // The tick span is cast to double before dividing so the fraction is not truncated to
            // 0. A date midway through the window lands at the left margin plus half the grid
            // width.
            return (float)(gridOffetLeftPx + (dateTicks - GraphMinShownTicks) / (double)(GraphMaxShownTicks - GraphMinShownTicks) * gridWidthPx);
        }

        /// <summary>
        /// Zooms the window around a focus point. The new minimum is min + p*range*(1 - s) and the
        /// new span is range*s, which keeps the value at fraction p in place. For example, min 20,
        /// range 10, p 0.5 and s 0.5 give 22.5..27.5, with 25 still centred. Any scaling that
        /// leaves a span of at most 1 unit, or at most 10 minutes, is skipped for that axis.
        /// </summary>
        public void ApplyScales(
            double tempPercentage, //pod ktorym procentem ma zoomowac (0 == dol, 1 == gora)
            double tempScale, //Przez ile ma przemnozyc aktualny zakres temp
            double dateScale,
            double datePercentage
            )
        {
            double tempRange = shownGraphTempRange;
            long timeRange = shownTimeRange;

            if (tempRange * tempScale > 1)
            {
                GraphMinShowTemp += (tempPercentage) * tempRange * (1 - tempScale);
                GraphMaxShownTemp = GraphMinShowTemp + tempRange * tempScale;
            }

            if (timeRange * dateScale > TimeSpan.FromMinutes(10).Ticks)
            {
                GraphMinShownTicks += (long)(datePercentage * timeRange * (1 - dateScale));
                GraphMaxShownTicks = (long)(GraphMinShownTicks + timeRange * dateScale);
            }
            
        
        }


        private void OnTapped(object sender, PositionEventArgs e)
        {
        }

        /// <summary>
        /// Set while a pinch runs; OnDrag checks it.
        /// </summary>
        bool isPinching = false;
        int pinchIndex = 0;
        /// <summary>
        /// Focus of the current pinch as fractions of the grid (0 at the bottom or left, 1 at the
        /// top or right), fixed when the pinch starts.
        /// </summary>
        double tempPercentage;
        double datePercentage;
        private void PinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            if (e.Status == GestureStatus.Started)
            {
                // ScaleOrigin is relative to the view (0..1), so it is scaled by the pixel size
                // and measured from the grid's top and left edges. An origin on the grid's top
                // edge gives tempPercentage 1.
                tempPercentage = (gridHeightPx - (e.ScaleOrigin.Y * HeightPx) + gridOffetUpRightPx) / gridHeightPx;
                datePercentage = ((e.ScaleOrigin.X * WidthtPx - gridOffetLeftPx) / gridWidthPx);
                isPinching = true;
            }
            else if (e.Status == GestureStatus.Completed || e.Status == GestureStatus.Canceled)
                isPinching = false;

            // A scale of 1 means no change, so there is no zoom and no redraw.
            if (e.Scale == 1)
            {
                return;
            }
            
            // The Scale in each update is relative to the previous update. The date axis gets a
            // stronger factor: 1.05 becomes 1.155, and 0.95 becomes about 0.864.
            double dateScale = e.Scale > 1 ? 1.1 * e.Scale : 10.0 / 11.0 * e.Scale;

            // The reciprocals turn spreading fingers (scale above 1) into a smaller shown range,
            // which zooms in.
            ApplyScales(
                tempPercentage, 
                1.0 / e.Scale,
                1.0 /dateScale,
                datePercentage);
            // Redraws on every third update, as OnDrag does.
            if (pinchIndex++ % 3 == 0)
            {
                CanvasView.MyInvalidateSurface();
            }
        }
    }
}
