/*
 * Code-behind for a XAML content view that exposes one bindable integer, HeightOfDivider, which
 * defaults to 2 and binds one-way by default.
 */
using SharedProjectQuamemex.SharedConstants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.Views.PartViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ItemsDivider : ContentView
    {
        public ItemsDivider()
        {
            // Loads the compiled XAML content into this view.
            InitializeComponent();
        }

        public static readonly BindableProperty HeightOfDividerProperty = BindableProperty.Create(propertyName: nameof(HeightOfDivider),
            returnType: typeof(int), declaringType: typeof(ItemsDivider), defaultValue: 2, defaultBindingMode: BindingMode.OneWay);

        public int HeightOfDivider
        {
            // The cast holds because the property is registered with an int return type.
            get => (int)GetValue(HeightOfDividerProperty);
            set => SetValue(HeightOfDividerProperty, value);
        }

    }
}
