using System;
using System.Globalization;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ValueConverters
{
    /// <summary>
    /// One-way converter like FunctionsConverter whose function gets also the converter parameter
    /// </summary>
    /// <typeparam name="T">type of value</typeparam>
    /// <typeparam name="R">type of result</typeparam>
    /// <typeparam name="P">type of converter parameter</typeparam>
    public class FunctionsConverterWithParam<T, R, P> : IValueConverter
    {
        public Func<T, P, R> ConvertValueFunc { get; set; }

        public R ReturnValueIfParamsNotValid { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is T tValue) || !(parameter is P pValue) || ConvertValueFunc == null)
            {
                return ReturnValueIfParamsNotValid;
            }

            return ConvertValueFunc(tValue, pValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
