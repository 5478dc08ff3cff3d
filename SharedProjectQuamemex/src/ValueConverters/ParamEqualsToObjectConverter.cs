using System;
using System.Globalization;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ValueConverters
{
    /// <summary>
    /// Converter that returns TrueObject when the value equals the converter parameter, else FalseObject
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ParamEqualsToObjectConverter<T> : IValueConverter
    {
        public T TrueObject { get; set; }

        public T FalseObject { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, parameter) ? TrueObject : FalseObject;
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
