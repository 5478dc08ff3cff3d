/*
 * Draws a pill-shaped row holding a text label and an embedded switch (`singleSw`) at either end
 * of the oval. Bindable properties supply the colours, border thickness, text and side. `OnPaint`
 * reads them whenever the canvas paints, converts DIU sizes to pixels with a ratio fetched once,
 * and draws the oval fill, border and text with SkiaSharp. It then sets the inner switch's margin,
 * back in DIU, so the switch sits inside one rounded end. `OnMeasure` fixes the height that this
 * paint geometry relies on, and taps ending on the inner switch are forwarded through
 * `TapEndedCommand`.
 */
using System;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.SkiasVisuals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SingleSwitchInOval : ViewGesturesTranslateXOnly
    {

        /// <summary>
        /// Gap of 4 DIU between the switch and the text, expressed in canvas pixels.
        /// </summary>
        private float textOffsetPx { get { return (float)(4 * _compressRatioToDiu); } }
        private double SwtichOffsetPx { get { return switchOffsetDiu * _compressRatioToDiu; } }
        private double BorderThicknessPx { get { return BorderThickness * _compressRatioToDiu; } }
        private double HeightPx { get { return Height * _compressRatioToDiu; } }
        private double WidthPx { get { return Width * _compressRatioToDiu; } }

        /// <summary>
        /// Read once when the control is created; every *Px property multiplies a DIU value by it,
        /// so with a ratio of 2 a `Height` of 40 gives `HeightPx` 80.
        /// </summary>
        private double _compressRatioToDiu = GraphicalHelper.GetDiuToPixelRatio();
        private float switchOffsetDiu = 3f;

        public SingleSwitchInOval()
        {

            InitializeComponent();

            // Forwards the inner switch's tap end to this control's command, passing this control
            // as the parameter; the null-conditional makes it a no-op while nothing is bound.
            singleSw.TapEndedCommand = new Command(() => { TapEndedCommand?.Execute(this); });

        }






        public static readonly BindableProperty MaxWidthProperty = BindableProperty.Create(nameof(MaxWidth), typeof(double), typeof(SingleSwitchInOval), defaultValue: default(double), defaultBindingMode: BindingMode.OneWay);
        public double MaxWidth
        {
            get { return ((double)GetValue(MaxWidthProperty)); }
            set { SetValue(MaxWidthProperty, value); }
        }

        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SingleSwitchInOval), defaultValue: default(Color), defaultBindingMode: BindingMode.OneWay);
        public Color BorderColor
        {
            get { return ((Color)GetValue(BorderColorProperty)); }
            set { SetValue(BorderColorProperty, value); }
        }
        
        public static readonly BindableProperty BorderThicknessProperty = BindableProperty.Create(nameof(BorderThickness), typeof(double), typeof(SingleSwitchInOval), defaultValue: default(double), defaultBindingMode: BindingMode.OneWay);
        public double BorderThickness
        {
            get { return (double)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }


        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SingleSwitchInOval), defaultValue: default(Color), defaultBindingMode: BindingMode.OneWay);
        public Color TextColor
        {
            get { return ((Color)GetValue(TextColorProperty)); }
            set { SetValue(TextColorProperty, value); }
        }

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SingleSwitchInOval), defaultValue: null, defaultBindingMode: BindingMode.OneWay);
        public string Text
        {
            get { return ((string)GetValue(TextProperty)); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly BindableProperty OvalBackgroundColorProperty = BindableProperty.Create(nameof(OvalBackgroundColor), typeof(Color), typeof(SingleSwitchInOval), defaultValue: default(Color), defaultBindingMode: BindingMode.OneWay);
        public Color OvalBackgroundColor
        {
            get { return ((Color)GetValue(OvalBackgroundColorProperty)); }
            set { SetValue(OvalBackgroundColorProperty, value); }
        }

        public static readonly BindableProperty IsToggledProperty = BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(SingleSwitchInOval), defaultValue: false, defaultBindingMode: BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) => ((SingleSwitchInOval)bindable).IsToggled = (bool)newValue);
        public bool IsToggled
        {
            get { return ((bool)GetValue(IsToggledProperty)); }
            set { SetValue(IsToggledProperty, value); }
        }

        /// <summary>
        /// Executed from the inner switch's tap-end handler wired in the constructor, with this
        /// control as the command parameter.
        /// </summary>
        public static readonly BindableProperty TapEndedCommandProperty = BindableProperty.Create(nameof(TapEndedCommand), typeof(Command), typeof(SingleSwitchInOval), defaultValue: default(Command), defaultBindingMode: BindingMode.OneWay);
        public Command TapEndedCommand
        {
            get { return (Command)GetValue(TapEndedCommandProperty); }
            set { SetValue(TapEndedCommandProperty, value); }
        }


        /// <summary>
        /// Chooses both where `OnPaint` places the inner switch and which way the text is aligned.
        /// </summary>
        public static readonly BindableProperty IsOnTheLeftProperty = BindableProperty.Create(nameof(IsOnTheLeft), typeof(bool), typeof(SingleSwitchInOval), defaultValue: default(bool), defaultBindingMode: BindingMode.OneWay);
        public bool IsOnTheLeft
        {
            get { return ((bool)GetValue(IsOnTheLeftProperty)); }
            set { SetValue(IsOnTheLeftProperty, value); }
        }




        private void OnPaint(object sender, SKPaintSurfaceEventArgs e)
        {
            // Wipes the previous frame so a resize or property change does not leave old drawing
            // underneath.
            e.Surface.Canvas.Clear();

            float rectXmargin = (float)(SwtichOffsetPx + BorderThickness);

            // Leaves room for the switch offset and the border at both top and bottom.
            double rectHeight = HeightPx - 2 * SwtichOffsetPx - 2 * BorderThicknessPx;
            // Subtracts one full height (the two half-height rounded ends), the switch width in
            // pixels and the text gap from the total width.
            double rectWidth = WidthPx - HeightPx - SingleSwitch.totalWidthDiu * _compressRatioToDiu - textOffsetPx;

            Rectangle rect;

            if (IsOnTheLeft)
            {
                // With the switch on the left starting at `HeightPx / 2`, the text box begins
                // after the switch and the gap, and is narrowed by the gap once more.
                double rectX = SingleSwitch.totalWidthDiu * _compressRatioToDiu + HeightPx / 2 + textOffsetPx;

                rect = new Rectangle(rectX, rectXmargin, rectWidth - textOffsetPx, rectHeight);
            }
            else
            {
                // With the switch on the right, the text box starts at the centre of the left
                // rounded end.
                rect = new Rectangle(HeightPx / 2, rectXmargin, rectWidth, rectHeight);
            }

            double xTranslation = 0;
            // Length of the straight section between the centres of the two rounded ends.
            double xWidth = WidthPx - HeightPx;
            // Radius kept one pixel under half the height.
            double oRadius = HeightPx / 2 - 1;

            SKPath path = GraphicalHelper.GetOvalPath(20, xTranslation + HeightPx / 2, HeightPx / 2, oRadius, xWidth);

            // Fill is drawn first so the stroked border lies on top of it.
            e.Surface.Canvas.DrawPath(path, new SKPaint() { Color = OvalBackgroundColor.ToSKColor(), IsStroke = false, IsAntialias = true });
            e.Surface.Canvas.DrawPath(path, new SKPaint() { Color = BorderColor.ToSKColor(), StrokeWidth = Convert.ToSingle(BorderThickness), IsStroke = true, IsAntialias = true });

            Rectangle rectNew = new Rectangle(rect.X + xTranslation, rect.Y, rect.Width, rect.Height);

            if (IsOnTheLeft)
            {
                // End alignment pushes the text toward the right rounded end, away from the
                // switch; the font size is 18 DIU scaled to pixels.
                GraphicalHelper.DrawTextInRect(rectNew, Text, TextColor, e.Surface.Canvas, TextAlignment.End, TextAlignment.Center, 18 * _compressRatioToDiu);
            }
            else
            {
                GraphicalHelper.DrawTextInRect(rectNew, Text, TextColor, e.Surface.Canvas, TextAlignment.Start, TextAlignment.Center, 18 * _compressRatioToDiu);
            }
            if (IsOnTheLeft)
            {
                // `Margin` is in DIU, so the pixel offset is divided back by the ratio: `HeightPx`
                // 80 at ratio 2 gives a left margin of 20.
                singleSw.Margin = new Thickness((HeightPx / 2 + xTranslation) / _compressRatioToDiu, 0, 0, 0);
            }
            else
            {
                // Places the switch so its right edge lands at `WidthPx - HeightPx / 2`, the
                // centre of the right rounded end.
                singleSw.Margin = new Thickness((HeightPx / 2 + xTranslation + xWidth - SingleSwitch.totalWidthDiu * _compressRatioToDiu) / _compressRatioToDiu, 0, 0, 0);
            }
 

        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // Height in DIU: with `BorderThickness` 1 it is the switch height plus 3+3 of offset
            // plus 1+1 of border; the height constraint is not consulted.
            double height = switchOffsetDiu * 2 + SingleSwitch.totalHeightDiu + BorderThickness * 2;
            if (double.IsInfinity(widthConstraint))
            {
                // An unconstrained width, such as inside a horizontal stack, falls back to 500
                // instead of requesting infinity.
                return new SizeRequest(new Size(500, height));
            }

            return new SizeRequest(new Size(widthConstraint, height));
        }

        private void OnTapped(object sender, PositionEventArgs e)
        {
        }


    }

}
