/*
 * Maps a bound value to a status colour: green when it is a string that IPAddress.TryParse
 * accepts, red for anything else, including null or non-string values; converting back yields
 * null.
 */
using System;
using System.Globalization;
using System.Net;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ValueConverters
{
    public class IpAddressToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string ipAddress && IPAddress.TryParse(ipAddress, out _))
            {
                return Color.Green;
            }
            else
            {
                return Color.Red;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
