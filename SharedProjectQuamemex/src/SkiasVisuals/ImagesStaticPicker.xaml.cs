/*
 * Draws a centred horizontal row of square images decoded from byte arrays. Slot i comes from
 * SelectedItems when i equals SelectedIndex and from UnselectedItems otherwise. OnPaint computes
 * the image side and the first image's offset and stores them in fields. OnTapped hit-tests
 * against those stored values, so taps map correctly only after a paint has run. A tap inside an
 * image sets SelectedIndex, which repaints through its property-changed callback, and runs
 * ItemSelectedChangedCommand. OnMeasure requests a height equal to the image side in DIU.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SkiaSharp.Views.Forms;
using SkiaSharp;

namespace SharedProjectQuamemex.SkiasVisuals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImagesStaticPicker : ViewGestures
    {
        private const double spaceToImageWidthRatio = 0.5;
        /// <summary>
        /// Pixels per DIU. It is refreshed at the start of every paint, so later hit tests use the
        /// current value.
        /// </summary>
        double _compresRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();
        /// <summary>
        /// Left edge in pixels of image 0, set by OnPaint and read by the hit test.
        /// </summary>
        double firstImageOffsetX;
        /// <summary>
        /// Side in pixels of each square image, set by OnPaint.
        /// </summary>
        double imageHeightWidthPx;
        private double WidthPx
        {
            get
            {
                return _compresRatioToDiu * Width;
            }
        }

        public ImagesStaticPicker()
        {
            InitializeComponent();
        }

        private void OnPaint(object sender, SKPaintSurfaceEventArgs e)
        {
            // Each slot needs both a selected and an unselected image, so missing or mismatched
            // lists leave the surface unpainted, not even cleared.
            if (SelectedItems == null || UnselectedItems == null || SelectedItems.Count != UnselectedItems.Count)
            {
                return;
            }

            e.Surface.Canvas.Clear();
            _compresRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();
            imageHeightWidthPx = GetImagesHeightWidthPx(WidthPx);
            // Each image takes a slot 1.5 sides wide: the image plus half a side of space. The row
            // is centred and each image sits a quarter side into its slot. Example: WidthPx 300, 4
            // images and side 50 give (300 - 300) / 2 + 12.5 = 12.5, so images start at 12.5,
            // 87.5, 162.5 and 237.5.
            firstImageOffsetX = (WidthPx - imageHeightWidthPx * SelectedItems.Count * 1.5 ) / 2 + 0.25 * imageHeightWidthPx;
            for (int i = 0; i < SelectedItems.Count; i++)
            {
                var rectangle = new Rectangle(GetSelectedItemAtIndexX(i), 0, imageHeightWidthPx, imageHeightWidthPx);
                // SKBitmap.Decode returns null for bytes it cannot decode; such a slot is left
                // blank rather than failing the paint.
                using (var bitmap = SKBitmap.Decode(i == SelectedIndex ? SelectedItems.ElementAt(i) : UnselectedItems.ElementAt(i)))
                using (var paint = new SKPaint())
                {
                    if (bitmap != null)
                    {
                        // Draw bitmap
                        e.Surface.Canvas.DrawBitmap(bitmap, rectangle.ToSKRect(), paint);
                    }
                }
            }
        }

        /// <summary>
        /// Left edge in pixels of image i, using the values OnPaint last stored.
        /// </summary>
        public double GetSelectedItemAtIndexX(int i)
        {
            return firstImageOffsetX +  imageHeightWidthPx * i * 1.5;
        }

        /// <summary>
        /// The side is the smaller of 50 DIU converted to pixels and the width shared across Count
        /// slots of 1.5 sides each. For example, 300 px over 4 images gives min(50 * ratio, 50).
        /// </summary>
        public double GetImagesHeightWidthPx(double width)
        {
            return Math.Min(50 * _compresRatioToDiu, width/(SelectedItems.Count*1.5));
        }

        /// <summary>
        /// Same rule in DIU, used by OnMeasure before any pixel size has been computed.
        /// </summary>
        public double GetImagesHeightWidth(double width)
        {
            return Math.Min(50, width / (SelectedItems.Count * 1.5));
        }

        private void OnTapped(object sender, PositionEventArgs e)
        {
            // Converts the tap position to pixels so it matches the coordinates used when
            // painting.
            var point = GraphicalHelper.GetTouchedPositionPxBasedOnPlatform(e.PositionX, e.PositionY, _compresRatioToDiu);

            if (SelectedItems != null)
            {
                for (int i = 0; i < SelectedItems.Count; i++)
                {
                    var x = GetSelectedItemAtIndexX(i);
                    // Bounds are strict: taps in the gaps between images or exactly on an edge
                    // select nothing.
                    if (point.X > x && point.X < x + imageHeightWidthPx )
                    {
                        // The command runs only when the index actually changes; repeated taps on
                        // the already selected image do nothing.
                        if (SelectedIndex != i)
                        {
                            SelectedIndex = i;
                            ItemSelectedChangedCommand?.Execute(this);
                        }
                        break;
                    }
                }
            }
        }

        public static readonly BindableProperty ItemSelectedChangedCommandProperty =
            BindableProperty.Create(nameof(ItemSelectedChangedCommand), typeof(Command), typeof(ImagesStaticPicker), null, BindingMode.OneWay);

        /// <summary>
        /// TwoWay, so taps flow back to the bound source; every change repaints the canvas.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(ImagesStaticPicker), 0, BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) => ((ImagesStaticPicker)(bindable)).canvas.MyInvalidateSurface());

        public static readonly BindableProperty UnselectedItemsProperty =
            BindableProperty.Create(nameof(UnselectedItems), typeof(List<byte[]>), typeof(ImagesStaticPicker), null, BindingMode.OneWay,  propertyChanged: (bindable, value, newValue) => ((ImagesStaticPicker)(bindable)).canvas.MyInvalidateSurface());

        public static readonly BindableProperty SelectedItemsProperty =
            BindableProperty.Create(nameof(SelectedItems), typeof(List<byte[]>), typeof(ImagesStaticPicker), null, BindingMode.OneWay, propertyChanged: (bindable, value, newValue) => ((ImagesStaticPicker)(bindable)).canvas.MyInvalidateSurface());

        public Command ItemSelectedChangedCommand
        {
            get => (Command)GetValue(ItemSelectedChangedCommandProperty);
            set => SetValue(ItemSelectedChangedCommandProperty, value);
        }
        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public List<byte[]> UnselectedItems
        {
            get => (List<byte[]>)GetValue(UnselectedItemsProperty);
            set => SetValue(UnselectedItemsProperty, value);
        }

        public List<byte[]> SelectedItems
        {
            get => (List<byte[]>)GetValue(SelectedItemsProperty);
            set => SetValue(SelectedItemsProperty, value);
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // Height follows the image side in DIU, capped at 50, while the whole width constraint
            // is requested.
            var heightWidth = GetImagesHeightWidth(widthConstraint);
            return new SizeRequest(new Size(widthConstraint, heightWidth));
        }
    }
}
