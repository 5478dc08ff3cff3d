/*
 * Small integer helpers that work over parameter lists.
 */
using System;

namespace SharedHelpers
{
    public static class MathHelper
    {
        /// <summary>
        /// Returns the smallest strictly positive value, skipping zeros and negatives, so (5, -2,
        /// 0, 3) gives 3. Input that is null, empty or has no positive value gives 0.
        /// </summary>
        public static int MinOfPositives(params int[] compares)
        {
            if (compares == null || compares.Length == 0)
            {
                return 0;
            }

            int? result = null;
            foreach (var c in compares)
            {
                if (c > 0)
                {
                    if (result == null)
                    {
                        result = c;
                    }
                    else
                    {
                        result = Math.Min(c, result.Value);
                    }
                }
            }

            if (result == null)
            {
                return 0;
            }

            return result.Value;
        }

        /// <summary>
        /// Null or empty input returns int.MinValue. That value is also the starting point, so any
        /// input value replaces it.
        /// </summary>
        public static int Max(params int[] compares)
        {
            if (compares == null || compares.Length == 0)
            {
                return int.MinValue;
            }

            int result = int.MinValue;
            foreach (var c in compares)
            {
                result = Math.Max(c, result);
            }

            return result;
        }
    }
}
