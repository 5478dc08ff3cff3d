/*
 * Keeps the shown image in step with three bindable properties. A change to IsOn, OnImage or
 * OffImage calls ShowState, which picks the source again, so an image set after IsOn still shows.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Pt41Mqtt.VisualElements
{
    /// <summary>
    /// A switch drawn as an image: shows OnImage or OffImage by IsOn; a tap flips IsOn and then
    /// runs StateChangedCommand with StateChangedCommandParam. A change that comes through the
    /// binding only changes the image.
    /// </summary>
    public class ImageSwitch : Image
    {
        /// <summary>
        /// TwoWay by default, so the tap's flip is written back to a bound source before the
        /// command runs.
        /// </summary>
        public static readonly BindableProperty IsOnProperty = BindableProperty.Create(
            propertyName: nameof(IsOn),
            returnType: typeof(bool),
            declaringType: typeof(ImageSwitch),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((ImageSwitch)bindable).ShowState());

        public static readonly BindableProperty OnImageProperty = BindableProperty.Create(
            propertyName: nameof(OnImage),
            returnType: typeof(ImageSource),
            declaringType: typeof(ImageSwitch),
            propertyChanged: (bindable, oldValue, newValue) => ((ImageSwitch)bindable).ShowState());

        public static readonly BindableProperty OffImageProperty = BindableProperty.Create(
            propertyName: nameof(OffImage),
            returnType: typeof(ImageSource),
            declaringType: typeof(ImageSwitch),
            propertyChanged: (bindable, oldValue, newValue) => ((ImageSwitch)bindable).ShowState());

        public bool IsOn
        {
            get => (bool)GetValue(IsOnProperty);
            set => SetValue(IsOnProperty, value);
        }

        public ImageSource OnImage
        {
            get => (ImageSource)GetValue(OnImageProperty);
            set => SetValue(OnImageProperty, value);
        }

        public ImageSource OffImage
        {
            get => (ImageSource)GetValue(OffImageProperty);
            set => SetValue(OffImageProperty, value);
        }

        /// <summary>
        /// Plain properties: they can be set directly, but a XAML binding cannot target them.
        /// </summary>
        public ICommand StateChangedCommand { get; set; }

        public object StateChangedCommandParam { get; set; }

        public ImageSwitch()
        {
            GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    // Flipped first so the command already sees the new value; without a command
                    // only the image changes.
                    IsOn = !IsOn;
                    StateChangedCommand?.Execute(StateChangedCommandParam);
                })
            });
        }

        private void ShowState()
        {
            // A null image for the current state leaves the switch blank. IsOn starting at false
            // raises no change, so nothing shows until an image is set.
            Source = IsOn ? OnImage : OffImage;
        }
    }
}
