/*
 * Code-behind for a Grid-based XAML view that exposes two bindable strings, LeftText and
 * RightText, each null by default and bound one-way by default. Each CLR property only forwards to
 * GetValue or SetValue on its static BindableProperty, so XAML bindings and direct assignments
 * read and write the same stored value.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.Views.PartViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LabelAndDescription : Grid
    {
        public LabelAndDescription()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With no value set, LeftText returns null.
        /// </summary>
        public static readonly BindableProperty LeftTextProperty = BindableProperty.Create(propertyName: nameof(LeftText),
            returnType: typeof(string), declaringType: typeof(LabelAndDescription), defaultValue: null, defaultBindingMode: BindingMode.OneWay);

        public string LeftText
        {
            get => (string)GetValue(LeftTextProperty);
            set => SetValue(LeftTextProperty, value);
        }


        public static readonly BindableProperty RightTextProperty = BindableProperty.Create(propertyName: nameof(RightText),
            returnType: typeof(string), declaringType: typeof(LabelAndDescription), defaultValue: null, defaultBindingMode: BindingMode.OneWay);

        public string RightText
        {
            get => (string)GetValue(RightTextProperty);
            set => SetValue(RightTextProperty, value);
        }

    }
}
