using System;
using System.Globalization;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ValueConverters
{
    /// <summary>
    /// Converter that can make convert operation on value and other opeation on convert back
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="R"></typeparam>
    public class FunctionsConverter<T, R> : IValueConverter
    {
        /// <summary>
        /// function used for convert value
        /// </summary>
        public Func<T, R> ConvertValueFunc { get; set; }

        /// <summary>
        /// function used for convert back
        /// </summary>
        public Func<R, T> ConvertBackFunc { get; set; }

        /// <summary>
        /// returns this value if given parameters are not valid
        /// </summary>
        public R ReturnValueIfParamsNotValid { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value never passes the type check, even when T is a reference type. It gets
            // ReturnValueIfParamsNotValid, as does a value of the wrong type.
            if (!(value is T tValue) || ConvertValueFunc == null)
            {
                return ReturnValueIfParamsNotValid;
            }

            return ConvertValueFunc(tValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unlike Convert, an invalid value here gives null rather than a configured fallback.
            if (!(value is R rValue) || ConvertBackFunc == null) return null;

            return ConvertBackFunc(rValue);
        }
    }
}
