/*
 * A time picker view whose hour and minute choices are positions in the view model's HoursStrings
 * and MinutesStrings sequences. The constructor casts the BindingContext left by
 * InitializeComponent to that view model once. Setting SelectedTime from outside turns the time
 * into the two positions. Setting a position through its CLR setter rebuilds a pending time in
 * timeTmp from the strings at both positions. SelectedTime takes the pending time only when the OK
 * tap handler runs, and then the OK command runs; the cancel handler runs its command and leaves
 * SelectedTime unchanged.
 */
using SharedHelpers;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.SkiasVisuals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SkiaTimePicker : Grid
    {
        public static readonly BindableProperty OkImageSourceProperty = BindableProperty.Create(propertyName: "OkImageSource", returnType: typeof(ImageSource), declaringType: typeof(SkiaTimePicker), defaultValue: null, defaultBindingMode: BindingMode.OneWay);
        public ImageSource OkImageSource { get => (ImageSource)GetValue(OkImageSourceProperty); set => SetValue(OkImageSourceProperty, value); }
        public static readonly BindableProperty CancelImageSourceProperty = BindableProperty.Create(propertyName: "CancelImageSource", returnType: typeof(ImageSource), declaringType: typeof(SkiaTimePicker), defaultValue: null, defaultBindingMode: BindingMode.OneWay);
        public ImageSource CancelImageSource { get => (ImageSource)GetValue(CancelImageSourceProperty); set => SetValue(CancelImageSourceProperty, value); }
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(propertyName: "Title", returnType: typeof(string), declaringType: typeof(SkiaTimePicker), defaultValue: null, defaultBindingMode: BindingMode.OneWay);
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        /// <summary>
        /// The default of 23 is the highest hour. The setter copies each new value into the view
        /// model, and ReloadIndexes reads the view model's MaxHourNumber rather than this property.
        /// </summary>
        public static readonly BindableProperty MaxHoursNumberProperty = BindableProperty.Create(propertyName: "MaxHoursNumber", returnType: typeof(int), declaringType: typeof(SkiaTimePicker), defaultValue: 24 - 1, defaultBindingMode: BindingMode.OneWay);
        public int MaxHoursNumber { get => (int)GetValue(MaxHoursNumberProperty); set { SetValue(MaxHoursNumberProperty, value); this._viewModel.MaxHourNumber = value; } }
        /// <summary>
        /// Holds whatever BindingContext InitializeComponent left, cast to the view model type. The
        /// setters and methods below dereference it without a check.
        /// </summary>
        public SkiaTimePickerViewModel _viewModel;

        /// <summary>
        /// Pending time that follows the selected positions. It reaches SelectedTime only in
        /// OkTapped, so a cancel leaves SelectedTime as it was.
        /// </summary>
        TimeSpan timeTmp;
        /// <summary>
        /// Two-way, so the write in OkTapped flows back to a bound source. The callback copies the
        /// new time into timeTmp before recomputing positions, because ReloadIndexes reads timeTmp
        /// and not the property.
        /// </summary>
        public static readonly BindableProperty SelectedTimeProperty = BindableProperty.Create(propertyName: "SelectedTime", returnType: typeof(TimeSpan), declaringType: typeof(SkiaTimePicker), defaultValue: default(TimeSpan), defaultBindingMode: BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) =>
        {
            SkiaTimePicker self = (SkiaTimePicker)bindable;
            self.timeTmp = (TimeSpan)newValue;
            self.ReloadIndexes();

        });
        /// <summary>
        /// Maps timeTmp to positions. The hour position is floor(TotalHours) when it lies in
        /// 0..MaxHourNumber, else 0. For example, 14:30 gives 14, while one day and 2.5 hours gives
        /// 26, which is above the default 23 and falls back to 0.
        /// </summary>
        private void ReloadIndexes()
        {
            int hourIndex = 0;
            int minuteIndex = 0;
            for (int i = 0; i <= this._viewModel.MaxHourNumber; i++)
            {
                if (i == Math.Floor(this.timeTmp.TotalHours))
                {
                    hourIndex = i;
                    break;
                }
            }

            int increment = this.MinutesIncrement;

            // Steps through multiples of the increment, and a minute equal to one of them yields
            // its step number. For example, 30 with increment 10 matches on the fourth step and
            // gives position 3, while 35 matches nothing and leaves position 0.
            for (int i = 0; i < 60; i += increment)
            {
                if (i == this.timeTmp.Minutes)
                {
                    minuteIndex = (int)i / increment;
                    break;
                }
            }
            // Each position setter rebuilds timeTmp from the view model strings. After the hour is
            // set, timeTmp briefly pairs the new hour with the old minute position, and the minute
            // setter then completes it. A minute that fell back to 0 becomes whatever
            // MinutesStrings holds first.
            this.SelectedHourIndex = hourIndex;
            this.SelectedMinuteIndex = minuteIndex;
        }
        public TimeSpan SelectedTime { get => (TimeSpan)GetValue(SelectedTimeProperty); set => SetValue(SelectedTimeProperty, value); }
        public static readonly BindableProperty MinutesIncrementProperty = BindableProperty.Create(propertyName: "MinutesIncrement", returnType: typeof(int), declaringType: typeof(SkiaTimePicker), defaultValue: (int)10, defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bindable, value, newValue) =>
            {
                ((SkiaTimePicker)bindable)._viewModel.RaisePropertyChanged("MinutesStrings");
            });
        public int MinutesIncrement
        {
            get => (int)GetValue(MinutesIncrementProperty);
            // On a real change, the property callback first signals that MinutesStrings changed.
            // The setter then resets the minute position to 0, which rebuilds timeTmp, and only
            // after that hands the increment to the view model. Setting the same value skips the
            // reset but still updates the view model.
            set
            {
                var currentValue = (int)GetValue(MinutesIncrementProperty);
                SetValue(MinutesIncrementProperty, value);
                if (currentValue != value)
                {
                    this.SelectedMinuteIndex = 0;
                }
                this._viewModel.MinutesIncrement = value;
            }
        }

        public static readonly BindableProperty GridColorProperty = BindableProperty.Create(propertyName: "GridColor", returnType: typeof(Color), declaringType: typeof(SkiaPicker), defaultValue: default(Color), defaultBindingMode: BindingMode.OneWay);
        public Color GridColor { get => (Color)GetValue(GridColorProperty); set => SetValue(GridColorProperty, value); }

        public static readonly BindableProperty TextUnselectedColorProperty = BindableProperty.Create(propertyName: "TextUnselectedColor", returnType: typeof(Color), declaringType: typeof(SkiaTimePicker), defaultValue: default(Color), defaultBindingMode: BindingMode.OneWay);
        public Color TextUnselectedColor { get => (Color)GetValue(TextUnselectedColorProperty); set => SetValue(TextUnselectedColorProperty, value); }

        public static readonly BindableProperty TextSelectedColorProperty = BindableProperty.Create(propertyName: "TextSelectedColor", returnType: typeof(Color), declaringType: typeof(SkiaTimePicker), defaultValue: default(Color), defaultBindingMode: BindingMode.OneWay);
        public Color TextSelectedColor { get => (Color)GetValue(TextSelectedColorProperty); set => SetValue(TextSelectedColorProperty, value); }

        public static readonly BindableProperty ButtonsBgColorProperty = BindableProperty.Create(propertyName: "ButtonsBgColor", returnType: typeof(Color), declaringType: typeof(SkiaPicker), defaultValue: default(Color), defaultBindingMode: BindingMode.OneWay);
        public Color ButtonsBgColor { get => (Color)GetValue(ButtonsBgColorProperty); set => SetValue(ButtonsBgColorProperty, value); }

        public static readonly BindableProperty PickersBgColorProperty = BindableProperty.Create(propertyName: "PickersBgColor", returnType: typeof(Color), declaringType: typeof(SkiaPicker), defaultValue: default(Color), defaultBindingMode: BindingMode.OneWay);
        public Color PickersBgColor { get => (Color)GetValue(PickersBgColorProperty); set => SetValue(PickersBgColorProperty, value); }


        public static readonly BindableProperty SelectedHourIndexProperty = BindableProperty.Create(propertyName: "SelectedHourIndex", returnType: typeof(int), declaringType: typeof(SkiaTimePicker), defaultValue: (int)0, defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// Only the CLR setter refreshes timeTmp. A write that goes straight through SetValue, as a
        /// binding does, stores the position without rebuilding the pending time.
        /// </summary>
        public int SelectedHourIndex { get => (int)GetValue(SelectedHourIndexProperty); set { SetValue(SelectedHourIndexProperty, value); this.LoadTimeFromSelectedIndexes(); } }
        private void LoadTimeFromSelectedIndexes()
        {
            // Both positions index into the view model sequences, and each entry is parsed as an
            // integer. The seconds of the pending time are always zero.
            this.timeTmp = new TimeSpan(int.Parse(this._viewModel.HoursStrings.ElementAt(this.SelectedHourIndex)), int.Parse(this._viewModel.MinutesStrings.ElementAt(this.SelectedMinuteIndex)), 0);
        }
        public static readonly BindableProperty SelectedMinuteIndexProperty = BindableProperty.Create(propertyName: "SelectedMinuteIndex", returnType: typeof(int), declaringType: typeof(SkiaTimePicker), defaultValue: (int)0, defaultBindingMode: BindingMode.OneWay);
        public int SelectedMinuteIndex
        {
            get => (int)GetValue(SelectedMinuteIndexProperty);
            // Same rule as the hour position: timeTmp is rebuilt only when this CLR setter is
            // used.
            set { SetValue(SelectedMinuteIndexProperty, value); this.LoadTimeFromSelectedIndexes(); }
        }

        public static readonly BindableProperty OkPressedCommadProperty = BindableProperty.Create(propertyName: "OkPressedCommad", returnType: typeof(Command), declaringType: typeof(SkiaTimePicker), defaultValue: null, defaultBindingMode: BindingMode.OneWay);
        public Command OkPressedCommad { get => (Command)GetValue(OkPressedCommadProperty); set => SetValue(OkPressedCommadProperty, value); }
        public static readonly BindableProperty CancelPressedCommandProperty = BindableProperty.Create(propertyName: "CancelPressedCommand", returnType: typeof(Command), declaringType: typeof(SkiaTimePicker), defaultValue: null, defaultBindingMode: BindingMode.OneWay);
        public Command CancelPressedCommand { get => (Command)GetValue(CancelPressedCommandProperty); set => SetValue(CancelPressedCommandProperty, value); }

        public SkiaTimePicker()
        {
            InitializeComponent();
            // Must come after InitializeComponent, which builds the XAML content together with any
            // BindingContext it declares.
            this._viewModel = (SkiaTimePickerViewModel)this.BindingContext;
        }
        private void OkTapped(object sender, EventArgs e)
        {
            // A bindable property raises no change callback for an equal value. ReloadIndexes
            // therefore runs here only when the pending time differs from the current
            // SelectedTime.
            this.SelectedTime = this.timeTmp;
            // Runs after SelectedTime is updated, so the command's handler sees the committed
            // time.
            this.OkPressedCommad?.Execute(null);
        }
        private void CancelTapped(object sender, EventArgs e)
        {
            // timeTmp is not reset here, so the abandoned edit stays pending until a later
            // SelectedTime change or position write replaces it.
            this.CancelPressedCommand?.Execute(null);
        }
    }

}
