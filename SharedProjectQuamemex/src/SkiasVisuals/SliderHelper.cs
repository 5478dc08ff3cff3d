/*
 * Builds a list of slider values from a range and step, then converts between a position ratio in
 * 0..1 and an item in that list. The ratio maps linearly onto list indices, so the first item is 0
 * and the last is 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SharedProjectQuamemex.SkiasVisuals
{
    public class SliderHelper
    {
        /// <summary>
        /// Because T is generic, the caller supplies both step addition and step validation. For
        /// example, min 0, max 1 and step 0.3 give 0, 0.3, 0.6, 0.9, 1.
        /// </summary>
        public static List<T> GetValues<T>(T min, T max, T step, Func<T, T, T> addStepFunc, Func<T, bool> isSetpValidFunc)
            where T : IComparable<T>
        {
            var l = new List<T>();
            // An empty or reversed range, or a step rejected by the validator, returns an empty
            // list.
            if (min.CompareTo(max) >= 0 || !isSetpValidFunc(step))
                return l;
            // The loop stops once c reaches or passes max, so max is never added here even when a
            // step lands exactly on it.
            for (var c = min; max.CompareTo(c) > 0; c = addStepFunc(step, c))
                l.Add(c);
            // The last item is always max, even when the final step falls short of it.
            l.Add(max);
            return l;
        }

        public static T GetItemFromRatio<T>(double ratio, List<T> PossibleValues)
        {
            if (PossibleValues == null || PossibleValues.Count == 0)
                return default(T);

            // Math.Round uses banker's rounding, so ratio 0.5 over 4 values gives 1.5, which
            // rounds to index 2. Ratios outside 0..1 are clamped by the checks below.
            var itemIndex = (int)Math.Round((ratio * (PossibleValues.Count - 1)));
            if (itemIndex < 0)
                return PossibleValues[0];
            if (itemIndex >= PossibleValues.Count)
                return PossibleValues[PossibleValues.Count - 1];

            return PossibleValues[itemIndex];
        }

        /// <summary>
        /// For double lists, values match within 0.001. An unmatched value above the maximum maps
        /// to ratio 1, and any other unmatched value maps to 0.
        /// </summary>
        public static double GetRatioFromItem<T>(T value, List<T> PossibleValues)
        {
            if (PossibleValues == null || PossibleValues.Count == 0)
                return 0;

            var itemIndex = 0;

            if (typeof(T) == typeof(double))
            {
                var doublePossibleValues = PossibleValues.Cast<double>().ToList();
                var doubleVal = double.Parse(value.ToString());
                // The tolerance absorbs drift from repeated floating-point step addition.
                var nearestIndex = doublePossibleValues.FindIndex(x => Math.Abs(x - doubleVal) < 0.001);

                if (nearestIndex >= 0)
                    itemIndex = nearestIndex;
                else
                {
                    if (doubleVal > doublePossibleValues.Max())
                        itemIndex = doublePossibleValues.Count - 1;
                }
            }
            else
            {
                // Other types use default equality, and a missing value keeps index 0.
                if (PossibleValues.Contains(value))
                    itemIndex = PossibleValues.IndexOf(value);
            }
            // For example, 0.6 in [0, 0.3, 0.6, 0.9, 1] is index 2, giving 2 / 4 = 0.5.
            var ratio = (double)itemIndex / (double)(PossibleValues.Count - 1);

            return ratio;
        }
    }
}
