/*
 * Supplies FunctionsConverter-based converters: one negates a bool in both directions, one maps a
 * value to whether it is non-null.
 */
using Xamarin.Forms;
using Xamarin.Essentials;
using SharedProjectQuamemex.ValueConverters;

namespace SharedProjectQuamemex.SharedConstants;

public static class SharedConverters
{
   /// <summary>
   /// Each read of these expression-bodied properties creates a new converter instance.
   /// </summary>
   public static IValueConverter BoolInverseConverter =>
      new FunctionsConverter<bool, bool>()
      {
         ConvertValueFunc = (b) => !b,
         ConvertBackFunc = (b) => !b
      };

   public static IValueConverter IsNotNullConverter =>
      new FunctionsConverter<object, bool>()
      {
         ConvertValueFunc = (b) => b != null
      };

}
