using System;
using System.Collections.Generic;
using SharedProjectQuamemex.SharedConstants;
using Xamarin.Forms;

namespace SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators
{
    /// <summary>
    /// Horizontal row of texts, one per item, used as a picker (e.g. the days of a program).
    /// </summary>
    public class ScrollPickerGenerator<T>
    {
        /// <summary>
        /// Builds the row: each label's text comes from textBindingFunc(item) and its colour from
        /// textColorBindingFunc(index); a tap runs itemPressedCommand with the item's index.
        /// </summary>
        public ScrollView ActualiseBindings(IEnumerable<T> items, Func<T, Binding> textBindingFunc, Command<int> itemPressedCommand, Func<int, Binding> textColorBindingFunc)
        {
            var stack = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 15, Padding = new Thickness(10, 5) };
            var index = 0;
            foreach (var item in items)
            {
                var itemIndex = index++;
                var label = new Label { Style = SharedVisualConstants.LabelWhiteStyle, VerticalOptions = LayoutOptions.Center };
                label.SetBinding(Label.TextProperty, textBindingFunc(item));
                if (textColorBindingFunc != null)
                {
                    label.SetBinding(Label.TextColorProperty, textColorBindingFunc(itemIndex));
                }

                label.GestureRecognizers.Add(new TapGestureRecognizer { Command = itemPressedCommand, CommandParameter = itemIndex });
                stack.Children.Add(label);
            }

            return new ScrollView { Orientation = ScrollOrientation.Horizontal, Content = stack };
        }
    }
}
