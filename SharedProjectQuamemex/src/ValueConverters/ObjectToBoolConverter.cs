using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ValueConverters
{
    /// <summary>
    /// Converter that convert any object to bool
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ObjectToBoolConverter<T, TR> : IValueConverter
    {
        /// <summary>
        /// objects that are evaluated to be true
        /// </summary>
        public List<T> TrueObjects { get; set; }

        /// <summary>
        /// object returned if given value to convert back is true
        /// </summary>
        public T ConvertBackReturnTrue { get; set; }

        /// <summary>
        /// object returned if given value to convert back is false
        /// </summary>
        public T ConvertBackReturnFalse { get; set; }

        public TR ReturnTrue { get; set; }

        public TR ReturnFalse { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value or an empty TrueObjects list always gives ReturnFalse.
            if (value == null) return ReturnFalse;

            if (TrueObjects == null || TrueObjects.Count == 0)
            {
                return ReturnFalse;
            }

            foreach (var obj in TrueObjects)
            {
                // Matching uses value.Equals, so boxed types must agree. A boxed long 1 does not
                // equal an int 1.
                if(value.Equals(obj))
                {
                    return ReturnTrue;
                }
            }

            return ReturnFalse;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a TR, null included, maps to ConvertBackReturnFalse.
            if (value is TR enumerable)
            {
                return value.Equals(ReturnTrue) ? ConvertBackReturnTrue : ConvertBackReturnFalse;
            }

            return ConvertBackReturnFalse;
        }
    }
}
