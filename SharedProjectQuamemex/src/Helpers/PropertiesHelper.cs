/*
 * Clamps a comparable value into the range from low to hight, either in place or as a returned
 * value, and reports whether the value was moved.
 */
using System;
namespace SharedProjectQuamemex.Helpers
{
    public static class PropertiesHelper
    {
        /// <summary>
        /// Example: value 15, low 0 and hight 10 set value to 10 and return true. A value equal to
        /// a bound is left as it is, and the method returns false.
        /// </summary>
        public static bool SetToRange<T>(ref T value, T low, T hight) where T : IComparable
        {
            if (value.CompareTo(low) < 0)
            {
                value = low;
                return true;
            }
            else if (value.CompareTo(hight) > 0)
            {
                value = hight;
                return true;
            }

            return false;
        }

        public static T GetValueInRange<T>(T value, T low, T hight) where T : IComparable
        {
            if (value.CompareTo(low) < 0)
            {
                return low;
            }
            else if (value.CompareTo(hight) > 0)
            {
                return hight;
            }

            return value;
        }

        public static T GetValueInRange<T>(T value, T low, T hight, out bool changed) where T : IComparable
        {
            // Set to true up front so that both clamping branches report a change; only the final
            // path clears it.
            changed = true;

            if (value.CompareTo(low) < 0)
            {
                return low;
            }
            else if (value.CompareTo(hight) > 0)
            {
                return hight;
            }

            changed = false;
            return value;
        }
    }
}
