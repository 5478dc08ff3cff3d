/*
 * Copies public property values from one object to another by reflection on their runtime types. A
 * destination property is set only when all of these hold: it is writable, the source has a
 * property with the same name and exactly the same type, that type is a value type or string, and
 * its name is not in the ignored set. Reference-type properties other than string are left
 * untouched.
 */
using System.Collections.Generic;
using System.Linq;

namespace SharedHelpers.ExtensionMethods
{
    public static class CopySimplePropertiesExtension
    {
        public static void CopyPropertiesTo<T, R>(this T source, R dest, HashSet<string> ignoredProperies = null)
        {
            if (ignoredProperies == null)
            {
                ignoredProperies = new HashSet<string>();
            }

            var sourceProps = source.GetType().GetProperties();
            foreach (var destProp in dest.GetType().GetProperties()
                .Where(x => x.CanWrite && sourceProps.Any(z => z.Name == x.Name && x.PropertyType == z.PropertyType)))
            {
                if (destProp.PropertyType.IsValueType || destProp.PropertyType == typeof(string))
                {
                    if (!ignoredProperies.Contains(destProp.Name))
                    {
                        var sourceProp = sourceProps.First(x => x.Name == destProp.Name);
                        destProp.SetValue(dest, sourceProp.GetValue(source, null), null);
                    }
                }
            }
        }
    }
}
