using System;
using System.Globalization;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ValueConverters
{
    /// <summary>
    /// Converter that returns one of two objects for a bool value
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class BoolToObjectConverter<T> : IValueConverter
    {
        /// <summary>
        /// object returned for true
        /// </summary>
        public T TrueObject { get; set; }

        /// <summary>
        /// object returned for false (and for a value that is not a bool)
        /// </summary>
        public T FalseObject { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? TrueObject : FalseObject;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is T tValue && Equals(tValue, TrueObject);
        }
    }
}
