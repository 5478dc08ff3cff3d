/*
 * Draws a vertical, wheel-style picker for a list of strings on a SkiaSharp canvas, with the
 * selected item centred in a highlighted band and the other items spaced above and below it.
 * Layout is worked out in pixels: the item spacing, the centre baseline and the baseline of item 0
 * (firstTextY) are computed in OnPaint. Dragging moves firstTextY directly and derives
 * FirstSelectedIndex from it. When no drag is in progress, each paint places firstTextY back from
 * FirstSelectedIndex, so the list snaps to the selected item once the touch ends. Taps and
 * mouse-wheel scrolls change FirstSelectedIndex, then call MyInvalidateSurface on the canvas.
 */
using System;
using System.Collections.ObjectModel;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.SkiasVisuals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SkiaPicker : ViewGestures
    {
        /// <summary>
        /// Counts drag events so that only every third one calls MyInvalidateSurface.
        /// </summary>
        private int dragIndex;
        /// <summary>
        /// Cached x position for each item that centres it horizontally, indexed like
        /// FirstColumnCollection.
        /// </summary>
        private double[] textsOffset;
        /// <summary>
        /// Baseline y of the selected row: half a text height below the vertical middle, so the
        /// text sits inside the highlight band.
        /// </summary>
        private double centerTextY;
        /// <summary>
        /// While true, OnPaint keeps the drag-driven firstTextY instead of recomputing it from
        /// FirstSelectedIndex.
        /// </summary>
        private bool _isDragging;
        /// <summary>
        /// Gap between rows as a fraction of the text height; 0.5 makes each row 1.5 text heights
        /// tall.
        /// </summary>
        private const double spaceToItemSizeRatio = 0.5;
        private double textsYIncrement;
        /// <summary>
        /// Factor that Width, Height and MaxTextHeight are multiplied by to get the Px values;
        /// refreshed at the start of every paint.
        /// </summary>
        private double _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();
        /// <summary>
        /// Baseline y of item 0, which can be negative or below the view. It stays at negative
        /// infinity until the first paint or drag sets it.
        /// </summary>
        private double firstTextY = double.NegativeInfinity;

        public override int WinManipulationMode { get { return 2; } }

        public SkiaPicker()
        {
            InitializeComponent();
        }

        private double HeightPx { get { return Height * _compressRatioToDiu; } }

        private double WidthPx { get { return Width * _compressRatioToDiu; } }

        private float MaxTextHeightPx { get { return (float)(MaxTextHeight * _compressRatioToDiu); } }

        /// <summary>
        /// Changes to this property, SecondColumnSelectedIndex, FirstColumnCollection, PickerWidth
        /// and PickerHeigth call MyInvalidateSurface. The other properties only take effect at the
        /// next paint.
        /// </summary>
        public static readonly BindableProperty FirstSelectedIndexProperty = BindableProperty.Create(propertyName: "FirstSelectedIndex",
            returnType: typeof(int),
            declaringType: typeof(SkiaPicker),
            defaultValue: 0,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, value, newValue) => ((SkiaPicker)bindable).canvas.MyInvalidateSurface());

        public static readonly BindableProperty SecondColumnSelectedIndexProperty = BindableProperty.Create(propertyName: "SecondColumnSelectedIndex",
            returnType: typeof(int),
            declaringType: typeof(SkiaPicker),
            defaultValue: 0,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, value, newValue) => ((SkiaPicker)bindable).canvas.MyInvalidateSurface());

        public static readonly BindableProperty GridColorProperty = BindableProperty.Create(propertyName: "GridColor",
            returnType: typeof(Color),
            declaringType: typeof(SkiaPicker),
            defaultValue: new Color(),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty FirstColumnCollectionProperty = BindableProperty.Create(propertyName: "FirstColumnCollection",
            returnType: typeof(ObservableCollection<string>),
            declaringType: typeof(SkiaPicker),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bindable, value, newValue) => ((SkiaPicker)bindable).canvas.MyInvalidateSurface());

        public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create(propertyName: "HeaderText",
            returnType: typeof(string),
            declaringType: typeof(SkiaPicker),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty FistColoumnHeaderProperty = BindableProperty.Create(propertyName: "FistColoumnHeader",
            returnType: typeof(string),
            declaringType: typeof(SkiaPicker),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty UnselectedPickerItemsTextColorProperty = BindableProperty.Create(propertyName: "UnselectedPickerItemsTextColor",
            returnType: typeof(Color),
            declaringType: typeof(SkiaPicker),
            defaultValue: new Color(),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty SelectedPickerItemsTextColorProperty = BindableProperty.Create(propertyName: "SelectedPickerItemsTextColor",
            returnType: typeof(Color),
            declaringType: typeof(SkiaPicker),
            defaultValue: new Color(),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty PickerBackgroundColorProperty = BindableProperty.Create(propertyName: "PickerBackgroundColor",
            returnType: typeof(Color),
            declaringType: typeof(SkiaPicker),
            defaultValue: new Color(),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CanvasBackgroundColorProperty = BindableProperty.Create(propertyName: "CanvasBackgroundColor",
            returnType: typeof(Color),
            declaringType: typeof(SkiaPicker),
            defaultValue: new Color(),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty MaxTextHeightProperty = BindableProperty.Create(propertyName: "MaxTextHeight",
            returnType: typeof(double),
            declaringType: typeof(SkiaPicker),
            defaultValue: (double)0,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty MinMarginAroungTextProperty = BindableProperty.Create(propertyName: "MinMarginAroungText",
            returnType: typeof(double),
            declaringType: typeof(SkiaPicker),
            defaultValue: (double)0,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty PickerWidthProperty = BindableProperty.Create(propertyName: "PickerWidth",
            returnType: typeof(double),
            declaringType: typeof(SkiaPicker),
            defaultValue: (double)0,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bindable, value, newValue) => ((SkiaPicker)bindable).canvas.MyInvalidateSurface());

        public static readonly BindableProperty PickerHeigthProperty = BindableProperty.Create(propertyName: "PickerHeigth",
            returnType: typeof(double),
            declaringType: typeof(SkiaPicker),
            defaultValue: (double)0,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bindable, value, newValue) => ((SkiaPicker)bindable).canvas.MyInvalidateSurface());

        public int FirstSelectedIndex { get { return (int)GetValue(FirstSelectedIndexProperty); } set { SetValue(FirstSelectedIndexProperty, value); } }

        public int SecondColumnSelectedIndex { get { return (int)GetValue(SecondColumnSelectedIndexProperty); } set { SetValue(SecondColumnSelectedIndexProperty, value); } }

        public Color GridColor { get { return (Color)GetValue(GridColorProperty); } set { SetValue(GridColorProperty, value); } }

        public ObservableCollection<string> FirstColumnCollection { get { return (ObservableCollection<string>)GetValue(FirstColumnCollectionProperty); } set { SetValue(FirstColumnCollectionProperty, value); } }

        public string HeaderText { get { return (string)GetValue(HeaderTextProperty); } set { SetValue(HeaderTextProperty, value); } }

        public string FistColoumnHeader { get { return (string)GetValue(FistColoumnHeaderProperty); } set { SetValue(FistColoumnHeaderProperty, value); } }

        public Color UnselectedPickerItemsTextColor { get { return (Color)GetValue(UnselectedPickerItemsTextColorProperty); } set { SetValue(UnselectedPickerItemsTextColorProperty, value); } }

        public Color SelectedPickerItemsTextColor { get { return (Color)GetValue(SelectedPickerItemsTextColorProperty); } set { SetValue(SelectedPickerItemsTextColorProperty, value); } }

        public Color PickerBackgroundColor { get { return (Color)GetValue(PickerBackgroundColorProperty); } set { SetValue(PickerBackgroundColorProperty, value); } }

        public Color CanvasBackgroundColor { get { return (Color)GetValue(CanvasBackgroundColorProperty); } set { SetValue(CanvasBackgroundColorProperty, value); } }

        public double MaxTextHeight { get { return (double)GetValue(MaxTextHeightProperty); } set { SetValue(MaxTextHeightProperty, value); } }

        public double MinMarginAroungText { get { return (double)GetValue(MinMarginAroungTextProperty); } set { SetValue(MinMarginAroungTextProperty, value); } }

        public double PickerWidth { get { return (double)GetValue(PickerWidthProperty); } set { SetValue(PickerWidthProperty, value); } }

        public double PickerHeigth { get { return (double)GetValue(PickerHeigthProperty); } set { SetValue(PickerHeigthProperty, value); } }

        private void OnTapped(object sender, PositionEventArgs e)
        {
            // Turns the tap position into pixels in the same space as centerTextY.
            Point touched = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.PositionX, e.PositionY, _compressRatioToDiu);
            FirstSelectedIndex = GetSelectedIndexFromTapped(touched.Y);
            canvas.MyInvalidateSurface();
        }

        /// <summary>
        /// Rounds the drag offset to the nearest row and clamps it to the list. Example:
        /// centerTextY 110, increment 30, firstTextY 0 gives 3.67 steps, so the index is 4, or
        /// Count-1 if the list is shorter.
        /// </summary>
        private int GetSelectedIndexFromFirst(double firstTextY)
        {
            double steps = (centerTextY - firstTextY) / textsYIncrement;
            return Math.Max(0, Math.Min((int)Math.Round(steps), FirstColumnCollection.Count - 1));
        }

        /// <summary>
        /// Picks the item relative to the current selection, because rows are laid out around the
        /// centred selected item. Example: centre 110, tap at 50, increment 30 gives 2 steps, so
        /// the index is two before the selection. A tap that lands outside the list keeps the
        /// current index.
        /// </summary>
        private int GetSelectedIndexFromTapped(double tappedY)
        {
            int steps = (int)Math.Round((centerTextY - tappedY) / textsYIncrement);
            int index = FirstSelectedIndex - steps;
            if (index >= 0 && index < FirstColumnCollection.Count)
                return index;
            return FirstSelectedIndex;
        }

        private void OnPaint(object sender, SKPaintSurfaceEventArgs e)
        {
            // Width is negative before layout has given the view a size, so nothing is drawn yet.
            if (Width < 0)
                return;

            _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();
            // Row pitch in pixels. Example: MaxTextHeightPx 20 gives 30.
            textsYIncrement = MaxTextHeightPx * (1 + spaceToItemSizeRatio);

            // Outside a drag, firstTextY is recomputed here. This is what snaps the list onto the
            // selected row after OnTouchEnded.
            if (!_isDragging)
                LoadFirstPositionFromSelectedIndex();

            // With no collection the method returns before clearing, so the surface is not
            // repainted.
            if (FirstColumnCollection == null)
                return;

            SKCanvas surfaceCanvas = e.Surface.Canvas;
            surfaceCanvas.Clear(CanvasBackgroundColor.ToSKColor());

            double textY = firstTextY;
            double selectionHeight = textsYIncrement;
            // The highlight band is one row pitch tall and centred vertically. Example: HeightPx
            // 200 and pitch 30 give a band from 85 to 115, which contains the centre baseline of
            // 110.
            surfaceCanvas.DrawRect(new SKRect(0, (float)((HeightPx - selectionHeight) / 2), (float)WidthPx, (float)((HeightPx + selectionHeight) / 2)),
                new SKPaint { Color = new SKColor(12, 15, 200) });

            var selectedPaint = new SKPaint
            {
                Color = SelectedPickerItemsTextColor.ToSKColor(),
                IsAntialias = true,
                TextSize = MaxTextHeightPx,
                Typeface = GraphicalHelper.GetTypeFaceFontFamily()
            };
            var unselectedPaint = new SKPaint
            {
                Color = UnselectedPickerItemsTextColor.ToSKColor(),
                IsAntialias = true,
                TextSize = MaxTextHeightPx,
                Typeface = GraphicalHelper.GetTypeFaceFontFamily()
            };

            // Walks every item but draws only those whose baseline lies between 0 and HeightPx +
            // MaxTextHeightPx. textY still advances for skipped items so later rows keep their
            // positions.
            for (int i = 0; i < FirstColumnCollection.Count; i++)
            {
                if (textY > HeightPx + MaxTextHeightPx || textY < 0)
                {
                    textY += textsYIncrement;
                    continue;
                }

                // Offsets are measured with the selected paint and rebuilt only when there is no
                // array or its length differs from the item count. A new collection with the same
                // count reuses the old offsets.
                if (textsOffset == null || textsOffset.Length != FirstColumnCollection.Count)
                    LoadTextsOffset(FirstColumnCollection, selectedPaint);

                double textX = textsOffset[i];
                surfaceCanvas.DrawText(FirstColumnCollection[i], (float)textX, (float)textY, i == FirstSelectedIndex ? selectedPaint : unselectedPaint);
                textY += textsYIncrement;
            }
        }

        private void LoadTextsOffset(ObservableCollection<string> firstColumnCollection, SKPaint paintForText)
        {
            textsOffset = new double[firstColumnCollection.Count];
            int index = 0;
            foreach (string text in firstColumnCollection)
            {
                // Centres the text. Example: WidthPx 300 and a measured width of 100 give an x of
                // 100.
                textsOffset[index++] = (WidthPx - paintForText.MeasureText(text)) / 2;
            }
        }

        private void LoadFirstPositionFromSelectedIndex()
        {
            // Uses the same MaxTextHeightPx and HeightPx that OnPaint has just refreshed, so this
            // must run after the increment is computed.
            centerTextY = HeightPx / 2 + MaxTextHeightPx / 2f;
            // Places item 0 so that the selected item's baseline falls on centerTextY. Example:
            // centre 110, index 3, increment 30 gives 20.
            firstTextY = centerTextY - FirstSelectedIndex * textsYIncrement;
        }

        private void OnTouchEnded(object sender, EventArgs e)
        {
            // Ends the drag so the next paint snaps firstTextY back to the selected index.
            _isDragging = false;
            canvas.MyInvalidateSurface();
        }

        private void OnDrag(object sender, DragEventArgs e)
        {
            _isDragging = true;
            // The drag's Y distance, converted to pixels, is added to the baseline of item 0,
            // moving the whole list. The selection follows whichever row is nearest the centre.
            Point distance = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.DistanceX, e.DistanceY, _compressRatioToDiu);
            firstTextY += distance.Y;
            FirstSelectedIndex = GetSelectedIndexFromFirst(firstTextY);
            // The post-increment makes the 1st, 4th, 7th and later drag events call
            // MyInvalidateSurface. FirstSelectedIndex is still updated on every event.
            if (dragIndex++ % 3 == 0)
                canvas.MyInvalidateSurface();
        }

        private void OnWheelScroled(object sender, WheelScrolledEventArgs e)
        {
            // A positive delta moves to the previous item. Zero or negative moves to the next.
            // Both stop at the list ends.
            if (e.mouseDelta > 0)
            {
                if (FirstSelectedIndex - 1 >= 0)
                    FirstSelectedIndex -= 1;
            }
            else if (FirstSelectedIndex + 1 < FirstColumnCollection.Count)
            {
                FirstSelectedIndex += 1;
            }
            canvas.MyInvalidateSurface();
        }
    }
}
