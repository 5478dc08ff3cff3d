using System;
using System.Globalization;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ValueConverters
{
    /// <summary>
    /// Converter that tells whether the value is null (or, with ReturnTrueIfNotNull, whether it is not)
    /// </summary>
    public class IsNullValueConverter : IValueConverter
    {
        public bool ReturnTrueIfNotNull { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value == null) != ReturnTrueIfNotNull;
        }

        /// <summary>
        /// This converter works one way only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
