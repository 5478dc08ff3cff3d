/*
 * Compares two sequences for equal content in the same order. IsEqual settles the null cases,
 * copies each sequence into a list, asks ChechNullAndCoutIsCorrect whether the counts match, then
 * walks both lists pairwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SharedHelpers
{
    public static class EnumerableComparer
    {
        /// <summary>
        /// Two nulls are equal. Each sequence is enumerated once into a list, then compared in
        /// order.
        /// </summary>
        public static bool IsEqual<T>(this IEnumerable<T> first, IEnumerable<T> second) where T : IEquatable<T>
        {
            if (first == null && second == null)
            {
                return true;
            }

            if (first == null || second == null)
            {
                return false;
            }

            // Each sequence is read only once here, so a lazy or one-shot sequence is not
            // enumerated again by the count check or the loop.
            var firstList = first.ToList();
            var secondList = second.ToList();

            if (!ChechNullAndCoutIsCorrect(firstList, secondList))
            {
                return false;
            }

            // ElementAt on a List is indexed, so this loop is linear.
            for (int i = 0; i < firstList.Count(); i++)
            {
                // The default comparer handles null elements, so a null equals only another null
                // and never throws.
                if (!EqualityComparer<T>.Default.Equals(firstList.ElementAt(i), secondList.ElementAt(i)))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool ChechNullAndCoutIsCorrect<T>(IEnumerable<T> first, IEnumerable<T> second)
        {
            if (first == null)
            {
                if (second == null)
                {
                    return true;
                }

                return false;
            }

            if (second == null)
            {
                return false;
            }

            // For lists, Count() uses the stored count, so no elements are walked.
            return first.Count() == second.Count();
        }
    }
}
