using System;
using System.Globalization;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ValueConverters
{
    /// <summary>
    /// Converter between an ushort value (e.g. port number) and the text of an entry
    /// </summary>
    public class StringToUInt16Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Text that is not a number in the ushort range gives 0.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ushort.TryParse(value as string, out ushort result) ? result : (ushort)0;
        }
    }
}
