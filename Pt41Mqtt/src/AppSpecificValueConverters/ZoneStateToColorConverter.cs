/*
 * A one-way Xamarin.Forms binding converter that turns a ShowedColor into the matching Color:
 * gray, green or red.
 */
using System;
using System.Globalization;
using Pt41Mqtt.Domain;
using Xamarin.Forms;


namespace Pt41Mqtt.AppSpecificValueConverters
{
    public class ZoneStateToColorConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ShowedColor state)
            {
                switch (state)
                {
                    case ShowedColor.Gray:
                        return Color.Gray;
                    case ShowedColor.Green:
                        return Color.Green;
                    case ShowedColor.Red:
                        return Color.Red;
                }
            }
            // Fallback for null, for any value that is not a ShowedColor, and for any ShowedColor
            // value outside the three cases.
            return Color.Gray;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // No reverse mapping: every input gives null.
            return null;
        }
    }
}
