/*
 * Provides a Xamarin.Forms converter that returns the negation of a bool.
 */
using SharedProjectQuamemex.ValueConverters;
using Xamarin.Forms;

namespace Pt32WifiMqtt.AppSpecificConstants
{
    public static class Converters
    {
        public static IValueConverter BoolInverseConverter
        {
            // Each read builds a new converter instance.
            get
            {
                return new FunctionsConverter<bool, bool>
                {
                    ConvertValueFunc = (x) => !x
                };
            }
        }
    }
}
