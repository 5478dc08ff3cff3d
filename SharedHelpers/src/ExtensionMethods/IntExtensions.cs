/*
 * Clamps a value into min..max, so 15 with 0..10 gives 10. If min exceeds max, min wins, because
 * Math.Max is applied last.
 */
using System;

namespace SharedHelpers.ExtensionMethods
{
    public static class IntExtensions
    {
        public static int MinMax(this int data, int min, int max)
        {
            return Math.Max(Math.Min(max, data), min);
        }
    }
}
