/*
 * Builds a two-column row, with the icon in an auto-width column and the text filling the rest,
 * and turns the whole row into a tap target that passes Index to TappedCommand. Text and
 * ImageSource are bindable and copy each new value into the inner label and image; Index is a
 * plain property. Two static converters let bindings colour the selected item by index and map the
 * connection type to a bool. Each read of a converter property creates a new converter.
 */
using System;
using System.Globalization;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.ValueConverters;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Views.PartViews
{
    /// <summary>
    /// One item of the settings list: an icon and a text. A tap runs TappedCommand with the
    /// item's Index as the parameter.
    /// </summary>
    public class SettingsItem : Grid
    {
        readonly Image _image = new Image { WidthRequest = 30, HeightRequest = 30, VerticalOptions = LayoutOptions.Center };
        readonly Label _label = new Label { Style = SharedVisualConstants.LabelWhiteStyle, VerticalOptions = LayoutOptions.Center };

        public SettingsItem()
        {
            Padding = new Thickness(10);
            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Star },
            };
            Children.Add(_image, 0, 0);
            Children.Add(_label, 1, 0);
            GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    // CanExecute is checked with the same Index that Execute gets, so a command
                    // can refuse particular items. With no command set, a tap does nothing.
                    if (TappedCommand != null && TappedCommand.CanExecute(Index))
                    {
                        TappedCommand.Execute(Index);
                    }
                })
            });
        }

        /// <summary>
        /// Background of an item: blue-grey when its index (the converter parameter) is the
        /// selected one, else the page background.
        /// </summary>
        public static IValueConverter ItemIndexToBgColorConverter => new FunctionsConverterWithParam<int, Color, string>
        {
            ConvertValueFunc = (selectedIndex, index) => selectedIndex.ToString(CultureInfo.InvariantCulture) == index
                ? SharedVisualConstants.SelectedBlueBgColor
                : SharedVisualConstants.PageBackground,
            ReturnValueIfParamsNotValid = SharedVisualConstants.PageBackground
        };

        /// <summary>
        /// True unless the app talks to the device over MQTT (the item is of no use then).
        /// </summary>
        public static IValueConverter IsNotMqttDataSenderConverter => new FunctionsConverter<InnerDataSenderType, bool>
        {
            ConvertValueFunc = type => type != InnerDataSenderType.Mqtt,
            ReturnValueIfParamsNotValid = true
        };

        /// <summary>
        /// Plain property defaulting to 0, so each item needs its own value or several items would
        /// report the same index.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Copies each new value to the inner label. Reading Text returns the stored property
        /// value, not the label's own text.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SettingsItem), null,
            propertyChanged: (bindable, value, newValue) => ((SettingsItem)bindable)._label.Text = (string)newValue);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Same pattern for the icon: only a changed value reaches the inner image.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(SettingsItem), null,
            propertyChanged: (bindable, value, newValue) => ((SettingsItem)bindable)._image.Source = (ImageSource)newValue);

        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        /// <summary>
        /// Typed as ICommand, so any command implementation can be bound, unlike the Command-typed
        /// properties of the other views.
        /// </summary>
        public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand), typeof(System.Windows.Input.ICommand), typeof(SettingsItem));

        public System.Windows.Input.ICommand TappedCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(TappedCommandProperty);
            set => SetValue(TappedCommandProperty, value);
        }
    }
}
