/*
 * Draws a horizontal carousel on a SkiaSharp canvas, either as text labels or as pairs of encoded
 * images, with the selected item kept at the horizontal centre. LoadPositions works out each
 * item's pixel X and width from SelectedIndex, and OnPaint draws the items at those positions.
 * While a finger is down, OnDrag shifts every position and picks the item nearest the centre.
 * _isDragOrPress keeps the SelectedIndex change callback from re-laying out items in the middle of
 * a drag, so the carousel only snaps back when the touch ends or a tap lands.
 */
using System;
using System.Collections.Generic;
using SkiaSharp.Views.Forms;

namespace SharedProjectQuamemex.SkiasVisuals
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class MyCarouselView : ViewGesturesTranslateXOnly
    {
        /// <summary>
        /// Factor from view units to canvas pixels: WidthPx, ItemSizePx, ItemOffsetPx and the text
        /// size are all this factor times the unit value. OnPaint reads it again on every frame.
        /// </summary>
        double _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();
        /// <summary>
        /// True from OnTouchBegan until OnTouchEnded or OnTapped. While it is set, the
        /// SelectedIndex callback leaves ItemsPositions alone, so the offsets added by OnDrag are
        /// kept.
        /// </summary>
        bool _isDragOrPress = false;
        /// <summary>
        /// One entry per item, in pixel space, in item order. LoadPositions replaces the whole
        /// list, OnDrag shifts it in place, and tap hit-testing reads it.
        /// </summary>
        List<CarousellItem> ItemsPositions;
        /// <summary>
        /// Created in OnMeasure. Until then, LoadPositions exits early in text mode.
        /// </summary>
        SkiaSharp.SKPaint selectedTextPaint;
        SkiaSharp.SKPaint unselectedTextPaint;

        #region Properties

        public static readonly Xamarin.Forms.BindableProperty IndexChangedCommandProperty = Xamarin.Forms.BindableProperty.Create("IndexChangedCommand", typeof(Xamarin.Forms.Command), typeof(MyCarouselView));
        public Xamarin.Forms.Command IndexChangedCommand
        {
            get => (Xamarin.Forms.Command)GetValue(IndexChangedCommandProperty);
            set => SetValue(IndexChangedCommandProperty, value);
        }

        public static readonly Xamarin.Forms.BindableProperty SelectedTextColorProperty = Xamarin.Forms.BindableProperty.Create("SelectedTextColor", typeof(Xamarin.Forms.Color), typeof(MyCarouselView));
        public Xamarin.Forms.Color SelectedTextColor
        {
            get => (Xamarin.Forms.Color)GetValue(SelectedTextColorProperty);
            set => SetValue(SelectedTextColorProperty, value);
        }

        public static readonly Xamarin.Forms.BindableProperty UnselectedTextColorProperty = Xamarin.Forms.BindableProperty.Create("UnselectedTextColor", typeof(Xamarin.Forms.Color), typeof(MyCarouselView));
        public Xamarin.Forms.Color UnselectedTextColor
        {
            get => (Xamarin.Forms.Color)GetValue(UnselectedTextColorProperty);
            set => SetValue(UnselectedTextColorProperty, value);
        }

        /// <summary>
        /// Assigning a new list rebuilds positions and redraws. Changing the existing list's
        /// contents does not, because the callback runs only when the property is set.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty StringItemsProperty = Xamarin.Forms.BindableProperty.Create("StringItems", typeof(List<string>), typeof(MyCarouselView), null, Xamarin.Forms.BindingMode.OneWay, null, (bindable, value, newValue) => { ((MyCarouselView)bindable).LoadPositions(); GraphicalExtensionMethods.MyInvalidateSurface(((MyCarouselView)bindable).CanvasView); });
        public List<string> StringItems
        {
            get => (List<string>)GetValue(StringItemsProperty);
            set => SetValue(StringItemsProperty, value);
        }

        public static readonly Xamarin.Forms.BindableProperty FontSizeProperty = Xamarin.Forms.BindableProperty.Create("FontSize", typeof(double), typeof(MyCarouselView));
        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        /// <summary>
        /// Picks the mode. True draws SelectedItems and UnselectedItems, which must be the same
        /// length. False draws StringItems as text.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty IsDravingImagesProperty = Xamarin.Forms.BindableProperty.Create("IsDravingImages", typeof(bool), typeof(MyCarouselView), false);
        public bool IsDravingImages
        {
            get => (bool)GetValue(IsDravingImagesProperty);
            set => SetValue(IsDravingImagesProperty, value);
        }

        /// <summary>
        /// Applies index changes only when no touch is active. During a drag, OnDrag has already
        /// moved the items, and a layout here would snap them back under the finger.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty SelectedIndexProperty = Xamarin.Forms.BindableProperty.Create("SelectedIndex", typeof(int), typeof(MyCarouselView), 0, Xamarin.Forms.BindingMode.TwoWay, null, (bindable, value, newValue) =>
        {
            MyCarouselView myCarouselView = ((MyCarouselView)bindable);
            if (!myCarouselView._isDragOrPress)
            {
                myCarouselView.SelectedIndex = (int)newValue;
                myCarouselView.LoadPositions();
                GraphicalExtensionMethods.MyInvalidateSurface(myCarouselView.CanvasView);
            }
        });
        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            // The command runs from this setter only, and only when the new index differs from the
            // stored one.
            set
            {
                if (value != (int)GetValue(SelectedIndexProperty))
                {
                    SetValue(SelectedIndexProperty, value);
                    IndexChangedCommand?.Execute(this);
                }
            }
        }

        public static readonly Xamarin.Forms.BindableProperty UnselectedItemsProperty = Xamarin.Forms.BindableProperty.Create("UnselectedItems", typeof(List<byte[]>), typeof(MyCarouselView), null, Xamarin.Forms.BindingMode.OneWay, null, (bindable, value, newValue) => { ((MyCarouselView)bindable).LoadPositions(); GraphicalExtensionMethods.MyInvalidateSurface(((MyCarouselView)bindable).CanvasView); });
        public List<byte[]> UnselectedItems
        {
            get => (List<byte[]>)GetValue(UnselectedItemsProperty);
            set => SetValue(UnselectedItemsProperty, value);
        }

        public static readonly Xamarin.Forms.BindableProperty SelectedItemsProperty = Xamarin.Forms.BindableProperty.Create("SelectedItems", typeof(List<byte[]>), typeof(MyCarouselView), null, Xamarin.Forms.BindingMode.OneWay, null, (bindable, value, newValue) => { ((MyCarouselView)bindable).LoadPositions(); GraphicalExtensionMethods.MyInvalidateSurface(((MyCarouselView)bindable).CanvasView); });
        public List<byte[]> SelectedItems
        {
            get => (List<byte[]>)GetValue(SelectedItemsProperty);
            set => SetValue(SelectedItemsProperty, value);
        }

        public static readonly Xamarin.Forms.BindableProperty ItemSizeProperty = Xamarin.Forms.BindableProperty.Create("ItemSize", typeof(double), typeof(MyCarouselView));
        public double ItemSize
        {
            get => (double)GetValue(ItemSizeProperty);
            set => SetValue(ItemSizeProperty, value);
        }

        public static readonly Xamarin.Forms.BindableProperty ItemsOffsetProperty = Xamarin.Forms.BindableProperty.Create("ItemsOffset", typeof(double), typeof(MyCarouselView));

        /// <summary>
        /// The ...Px properties turn unit values into canvas pixels, the space that ItemsPositions
        /// and the canvas both use.
        /// </summary>
        private float WidthPx => (float)(Width * _compressRatioToDiu);
        private float ItemSizePx => (float)(ItemSize * _compressRatioToDiu);
        private float ItemOffsetPx => (float)(ItemsOffset * _compressRatioToDiu);

        public double ItemsOffset
        {
            get => (double)GetValue(ItemsOffsetProperty);
            set => SetValue(ItemsOffsetProperty, value);
        }

        #endregion

        public MyCarouselView()
        {
            InitializeComponent();
        }

        #region Paint

        void OnPaint(object sender, SkiaSharp.Views.Forms.SKPaintSurfaceEventArgs e)
        {
            // Refreshed on every frame, so layout and drawing use the current pixel factor.
            _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();

            e.Surface.Canvas.Clear();

            int myItemsCount;
            if (IsDravingImages)
            {
                // Image mode draws nothing unless both lists exist, are non-empty and have equal
                // counts, because item i is read from whichever list matches its selection state.
                if (UnselectedItems == null || SelectedItems == null || SelectedItems.Count != UnselectedItems.Count || UnselectedItems.Count == 0)
                {
                    return;
                }

                myItemsCount = SelectedItems.Count;
            }
            else
            {
                if (StringItems == null || StringItems.Count == 0)
                {
                    return;
                }

                myItemsCount = StringItems.Count;
            }

            // Clamps the index into [0, count-1]. The setter then runs the command, and the
            // callback rebuilds positions unless a touch is active.
            if (SelectedIndex >= myItemsCount)
            {
                SelectedIndex = myItemsCount - 1;
            }

            if (SelectedIndex < 0)
            {
                SelectedIndex = 0;
            }

            // Rebuilds positions when the item count no longer matches, so the indexed reads below
            // stay in range.
            if (ItemsPositions.Count != myItemsCount)
            {
                LoadPositions();
            }

            int itemNumber = 0;
            foreach (CarousellItem item in ItemsPositions)
            {
                if (IsDravingImages)
                {
                    if (ItemsPositions.Count != SelectedItems.Count)
                    {
                        LoadPositions();
                    }

                    // Each image is stretched to ItemSizePx wide and the full canvas height in
                    // pixels.
                    var destinationRect = new Xamarin.Forms.Rectangle(item.X, 0, ItemSizePx, Height * _compressRatioToDiu);

                    byte[] mySourceImage;
                    if (itemNumber == SelectedIndex)
                    {
                        mySourceImage = SelectedItems[itemNumber];
                    }
                    else
                    {
                        mySourceImage = UnselectedItems[itemNumber];
                    }
                    // Bytes are decoded again on every frame. An item whose bytes fail to decode
                    // is skipped and leaves a gap.
                    using (var bmp = SkiaSharp.SKBitmap.Decode(mySourceImage))
                    {
                        using (var paint = new SkiaSharp.SKPaint())
                        {
                            if (bmp != null)
                            {
                                e.Surface.Canvas.DrawBitmap(bmp, destinationRect.ToSKRect(), paint);
                            }
                        }
                    }
                }
                else
                {
                    if (ItemsPositions.Count != StringItems.Count)
                    {
                        LoadPositions();
                    }

                    // The text baseline sits at three quarters of the pixel height (height divided
                    // by 4/3). For example, a height of 40 units with a factor of 2 gives 80 px,
                    // so the baseline is at 60 px.
                    e.Surface.Canvas.DrawText(StringItems[itemNumber], (float)item.X, (float)(Height * _compressRatioToDiu / (4.0f / 3)), (SelectedIndex == itemNumber) ? selectedTextPaint : unselectedTextPaint);
                }
                itemNumber++;
            }
        }

        /// <summary>
        /// Creates both text paints before measuring, since text layout needs them. Both use the
        /// same size and typeface and differ only in colour, so a string measures the same width
        /// with either. Requests the full width constraint, or 150 when the width is unbounded, and
        /// a height of FontSize in text mode or ItemSize in image mode.
        /// </summary>
        protected override Xamarin.Forms.SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var colorSelected = SelectedTextColor;

            selectedTextPaint = new SkiaSharp.SKPaint
            {
                Color = SelectedTextColor.ToSKColor(),
                TextSize = (float)(FontSize * _compressRatioToDiu),
                Typeface = GraphicalHelper.GetTypeFaceFontFamily()
            };

            var colorUnselected = UnselectedTextColor;
            unselectedTextPaint = new SkiaSharp.SKPaint
            {
                Color = UnselectedTextColor.ToSKColor(),
                TextSize = (float)(FontSize * _compressRatioToDiu),
                Typeface = GraphicalHelper.GetTypeFaceFontFamily()
            };

            if (!IsDravingImages)
            {
                if (double.IsInfinity(widthConstraint))
                    return new Xamarin.Forms.SizeRequest(new Xamarin.Forms.Size(150, FontSize));
                return new Xamarin.Forms.SizeRequest(new Xamarin.Forms.Size(widthConstraint, FontSize));
            }

            if (double.IsInfinity(widthConstraint))
                return new Xamarin.Forms.SizeRequest(new Xamarin.Forms.Size(150, ItemSize));
            return new Xamarin.Forms.SizeRequest(new Xamarin.Forms.Size(widthConstraint, ItemSize));
        }

        #endregion

        #region Gestures

        void OnTouchBegan(object sender, PositionEventArgs e)
        {
            _isDragOrPress = true;
        }

        /// <summary>
        /// Rebuilds positions from the current SelectedIndex before clearing the flag, which snaps
        /// the item chosen during the drag to the centre.
        /// </summary>
        void OnTouchEnded(object sender, EventArgs e)
        {
            LoadPositions();
            _isDragOrPress = false;
            GraphicalExtensionMethods.MyInvalidateSurface(CanvasView);
        }

        /// <summary>
        /// A tap also ends the gesture. It selects the tapped item, re-centres it, redraws and
        /// clears the flag.
        /// </summary>
        void OnTapped(object sender, PositionEventArgs e)
        {

            var pos = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.PositionX, e.PositionY, _compressRatioToDiu);

            var realXPressed = pos.X;

            LoadSelectedIndexFromTap(realXPressed);

            LoadPositions();
            GraphicalExtensionMethods.MyInvalidateSurface(CanvasView);

            _isDragOrPress = false;
        }

        /// <summary>
        /// Selects the item whose span strictly contains the pixel X. A tap on a gap or exactly on
        /// an edge leaves the index unchanged. If spans overlap, the last matching item wins.
        /// </summary>
        void LoadSelectedIndexFromTap(double realXPressed)
        {
            var index = 0;
            foreach (var itemPosition in ItemsPositions)
            {
                if (realXPressed > itemPosition.X && realXPressed < itemPosition.X + itemPosition.Width)
                {
                    SelectedIndex = index;
                }
                index++;
            }
        }

        /// <summary>
        /// Adds the horizontal distance, in pixels, to every item. Because the flag is set, the
        /// index change below only fires the command and keeps the shifted layout.
        /// </summary>
        void OnDrag(object sender, DragEventArgs e)
        {
            var distance = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.DistanceX, e.DistanceY, _compressRatioToDiu);

            var distX = distance.X;
            for (int j = 0; j < ItemsPositions.Count; j++)
            {
                ItemsPositions[j].X += distX;
            }

            SelectedIndex = GetSelectedIndex();

            GraphicalExtensionMethods.MyInvalidateSurface(CanvasView);

        }

        /// <summary>
        /// Returns the index whose centre is nearest the canvas centre; on a tie the first one
        /// wins. For example, with WidthPx 300 and centres at 100, 160 and 220, the distances from
        /// 150 are 50, 10 and 70, so the result is 1.
        /// </summary>
        int GetSelectedIndex()
        {
            var selectedIndex = 0;
            double minAbsPos = double.MaxValue, absPos;

            for (int i = 0; i < ItemsPositions.Count; i++)
            {
                double middlePos = ItemsPositions[i].X + ItemsPositions[i].Width / 2;
                absPos = Math.Abs((WidthPx / 2) - middlePos);
                if (absPos < minAbsPos)
                {
                    minAbsPos = absPos;
                    selectedIndex = i;
                }
            }
            return selectedIndex;
        }

        #endregion

        /// <summary>
        /// Lays items out left to right so the selected one is centred in WidthPx. If the inputs
        /// are invalid, it returns with the list empty.
        /// </summary>
        void LoadPositions()
        {
            ItemsPositions = new List<CarousellItem>();

            if (IsDravingImages)
            {
                if (UnselectedItems == null || SelectedItems == null || SelectedItems.Count != UnselectedItems.Count)
                {
                    return;
                }

                // Images have a fixed pitch of ItemOffsetPx + ItemSizePx. For example, WidthPx
                // 400, size 80, offset 20 and index 2 give 200 - 200 - 40 = -40, so items start at
                // -40, 60 and 160, and item 2 spans 160 to 240, centred on 200.
                double StartPos = (WidthPx / 2) - SelectedIndex * (ItemOffsetPx + ItemSizePx) - ItemSizePx / 2;
                ItemsPositions.Add(new CarousellItem { X = StartPos, Width = ItemSizePx });

                for (int i = 1; i < SelectedItems.Count; i++)
                {
                    ItemsPositions.Add(new CarousellItem { X = StartPos + i * (ItemOffsetPx + ItemSizePx), Width = ItemSizePx });
                }
            }
            else
            {
                if (StringItems == null || selectedTextPaint == null)
                {
                    return;
                }

                // Text items have varying widths, so this starts from the centre, subtracts half
                // the selected text's width, and then steps left over each earlier item's gap and
                // width. For example, WidthPx 300 and a selected width of 60 give 120. One earlier
                // item 40 wide with a gap of 10 then starts at 70, and the selected item lands
                // back at 70 + 40 + 10 = 120.
                double StartPos = (WidthPx / 2);
                // An index outside the list leaves the layout empty. OnPaint clamps the index and
                // lays the items out again.
                if (StringItems.Count <= SelectedIndex || SelectedIndex < 0)
                {
                    return;
                }

                StartPos -= selectedTextPaint.MeasureText(StringItems[SelectedIndex]) / 2;

                for (int i = SelectedIndex - 1; i >= 0; i--)
                {
                    StartPos -= ItemOffsetPx;
                    StartPos -= unselectedTextPaint.MeasureText(StringItems[i]);
                }

                foreach (var item in StringItems)
                {
                    ItemsPositions.Add(new CarousellItem { X = StartPos, Width = unselectedTextPaint.MeasureText(item) });
                    StartPos += unselectedTextPaint.MeasureText(item) + ItemOffsetPx;
                }
            }
        }

        /// <summary>
        /// The centre depends on WidthPx, so a new size needs a new layout.
        /// </summary>
        void OnSizeChanged(object sender, EventArgs e)
        {
            LoadPositions();
        }
    }
}
