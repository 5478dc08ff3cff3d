/*
 * Shows two tappable halves in a two-column grid of equal widths and keeps their backgrounds in
 * step with the bindable IsLeftSelected. A tap on the unselected half writes IsLeftSelected, whose
 * change handler repaints both halves, and then runs StateChangedCommand. The two colour
 * properties repaint the same way. Texts and images are plain properties passed straight to the
 * inner labels and images, so they cannot be bound.
 */
using SharedProjectQuamemex.SharedConstants;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Views.PartViews
{
    /// <summary>
    /// Choice of two items side by side, each an image and a text. The selected side has
    /// SelectedColor as its background. Tapping the other side selects it and runs
    /// StateChangedCommand.
    /// </summary>
    public class RadiaItemsSelectorWithImages : Grid
    {
        readonly StackLayout _leftStack;
        readonly StackLayout _rightStack;
        readonly Image _leftImage = new Image { HeightRequest = 30, WidthRequest = 30 };
        readonly Image _rightImage = new Image { HeightRequest = 30, WidthRequest = 30 };
        readonly Label _leftLabel = new Label { Style = SharedVisualConstants.LabelWhiteStyle, VerticalOptions = LayoutOptions.Center };
        readonly Label _rightLabel = new Label { Style = SharedVisualConstants.LabelWhiteStyle, VerticalOptions = LayoutOptions.Center };

        public RadiaItemsSelectorWithImages()
        {
            ColumnSpacing = 0;
            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star },
            };
            _leftStack = GetItemStack(_leftImage, _leftLabel, true);
            _rightStack = GetItemStack(_rightImage, _rightLabel, false);
            Children.Add(_leftStack, 0, 0);
            Children.Add(_rightStack, 1, 0);
            // Needed once at start, because the property defaults (left selected, BlueColor and
            // transparent) do not raise the change handlers that otherwise paint the halves.
            ActualiseColors();
        }

        StackLayout GetItemStack(Image image, Label label, bool isLeft)
        {
            var stack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Fill,
                Padding = new Thickness(10, 0),
                Children = { image, label }
            };
            stack.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    // Taps are ignored while the control is disabled and on the half that is
                    // already selected, so StateChangedCommand runs only for a real change of
                    // side.
                    if (!IsEnabled || IsLeftSelected == isLeft)
                    {
                        return;
                    }

                    // With the two-way default mode this also writes the new value back to a bound
                    // source before the command runs.
                    IsLeftSelected = isLeft;
                    StateChangedCommand?.Execute(null);
                })
            });
            return stack;
        }

        void ActualiseColors()
        {
            // Exactly one half has SelectedColor at any time. For example, with IsLeftSelected
            // false and the default colours, the left half is transparent and the right one
            // BlueColor.
            _leftStack.BackgroundColor = IsLeftSelected ? SelectedColor : UnselectedColor;
            _rightStack.BackgroundColor = IsLeftSelected ? UnselectedColor : SelectedColor;
        }

        /// <summary>
        /// Defaults to true and binds two-way, so the left item starts selected and taps are
        /// reported back to the bound source.
        /// </summary>
        public static readonly BindableProperty IsLeftSelectedProperty = BindableProperty.Create(nameof(IsLeftSelected), typeof(bool), typeof(RadiaItemsSelectorWithImages), true, BindingMode.TwoWay,
            propertyChanged: (bindable, value, newValue) => ((RadiaItemsSelectorWithImages)bindable).ActualiseColors());

        public bool IsLeftSelected
        {
            get => (bool)GetValue(IsLeftSelectedProperty);
            set => SetValue(IsLeftSelectedProperty, value);
        }

        public static readonly BindableProperty SelectedColorProperty = BindableProperty.Create(nameof(SelectedColor), typeof(Color), typeof(RadiaItemsSelectorWithImages), SharedVisualConstants.BlueColor,
            propertyChanged: (bindable, value, newValue) => ((RadiaItemsSelectorWithImages)bindable).ActualiseColors());

        public Color SelectedColor
        {
            get => (Color)GetValue(SelectedColorProperty);
            set => SetValue(SelectedColorProperty, value);
        }

        public static readonly BindableProperty UnselectedColorProperty = BindableProperty.Create(nameof(UnselectedColor), typeof(Color), typeof(RadiaItemsSelectorWithImages), Color.Transparent,
            propertyChanged: (bindable, value, newValue) => ((RadiaItemsSelectorWithImages)bindable).ActualiseColors());

        public Color UnselectedColor
        {
            get => (Color)GetValue(UnselectedColorProperty);
            set => SetValue(UnselectedColorProperty, value);
        }

        /// <summary>
        /// Executed with a null parameter after the new selection is already set, so the command
        /// has to read the state from IsLeftSelected or its bound source.
        /// </summary>
        public static readonly BindableProperty StateChangedCommandProperty = BindableProperty.Create(nameof(StateChangedCommand), typeof(Command), typeof(RadiaItemsSelectorWithImages));

        public Command StateChangedCommand
        {
            get => (Command)GetValue(StateChangedCommandProperty);
            set => SetValue(StateChangedCommandProperty, value);
        }

        /// <summary>
        /// Not bindable: reads and writes the inner label directly.
        /// </summary>
        public string LeftText
        {
            get => _leftLabel.Text;
            set => _leftLabel.Text = value;
        }

        public string RightText
        {
            get => _rightLabel.Text;
            set => _rightLabel.Text = value;
        }

        public ImageSource LeftImage
        {
            get => _leftImage.Source;
            set => _leftImage.Source = value;
        }

        public ImageSource RightImage
        {
            get => _rightImage.Source;
            set => _rightImage.Source = value;
        }
    }
}
