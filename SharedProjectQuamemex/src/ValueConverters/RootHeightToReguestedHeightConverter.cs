using System;
using System.Globalization;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ValueConverters
{
    /// <summary>
    /// Converter that makes requested height from height of the root element: ParentRatio of it, but at least MinHeight
    /// </summary>
    public class RootHeightToReguestedHeightConverter : IValueConverter
    {
        public double MinHeight { get; set; }

        public double ParentRatio { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is double height) || height <= 0)
            {
                return MinHeight;
            }

            return Math.Max(MinHeight, height * ParentRatio);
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
