/*
 * Lays out a caption and a value in a two-column grid. The caption takes the remaining width, and
 * the value column is only as wide as its text, aligned to the right end. The two texts are
 * bindable and copy each new value into their labels, while LabelsStyle keeps both labels on one
 * style.
 */
using SharedProjectQuamemex.SharedConstants;
using Xamarin.Forms;

namespace SharedProjectQuamemex.VisualElementsNoSkiaEfModels
{
    /// <summary>
    /// One row: a caption on the left and a value on the right (e.g. "Temperature  21.5°").
    /// </summary>
    public class RightAndLeftLabels : Grid
    {
        readonly Label _leftLabel = new Label { VerticalOptions = LayoutOptions.Center };
        readonly Label _rightLabel = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.End };

        public RightAndLeftLabels()
        {
            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Auto },
            };
            // Set before the labels are added, giving both labels the white label style until a
            // caller sets another one.
            LabelsStyle = SharedVisualConstants.LabelWhiteStyle;
            Children.Add(_leftLabel, 0, 0);
            Children.Add(_rightLabel, 1, 0);
        }

        public Style LabelsStyle
        {
            // Returns the left label's style, which matches the right one as long as the style is
            // changed only through this property.
            get => _leftLabel.Style;
            set
            {
                _leftLabel.Style = value;
                _rightLabel.Style = value;
            }
        }

        public static readonly BindableProperty LeftLabelTextProperty = BindableProperty.Create(nameof(LeftLabelText), typeof(string), typeof(RightAndLeftLabels), null,
            propertyChanged: (bindable, value, newValue) => ((RightAndLeftLabels)bindable)._leftLabel.Text = (string)newValue);

        public string LeftLabelText
        {
            get => (string)GetValue(LeftLabelTextProperty);
            set => SetValue(LeftLabelTextProperty, value);
        }

        public static readonly BindableProperty RightLabelTextProperty = BindableProperty.Create(nameof(RightLabelText), typeof(string), typeof(RightAndLeftLabels), null,
            propertyChanged: (bindable, value, newValue) => ((RightAndLeftLabels)bindable)._rightLabel.Text = (string)newValue);

        public string RightLabelText
        {
            get => (string)GetValue(RightLabelTextProperty);
            set => SetValue(RightLabelTextProperty, value);
        }
    }
}
