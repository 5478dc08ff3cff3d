using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ValueConverters
{
    /// <summary>
    /// Converter returns element at given index in given collection and if some of them not set or params not given then returns given default value
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ElementAtIndexConverter<T> : IValueConverter
    {
        public string DefaultText { get; set; }

        public List<T> Elements { get; set; }

        public Func<T, string> GetTextFunc;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not an int gives DefaultText. So do a null or empty list, a
            // missing GetTextFunc, or an out-of-range index. For example, index 3 with 3 elements
            // gives DefaultText.
            if (value is int index)
            {
                if(Elements == null || Elements.Count == 0 || index < 0 || index >= Elements.Count || GetTextFunc == null)
                {
                    return DefaultText;
                }
                return GetTextFunc(Elements.ElementAt(index));
            }
            return DefaultText;
        }

        /// <summary>
        /// This converter works one way only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
