/*
 * Runs the given checks in list order and returns false at the first that fails, so later checks
 * never run. An empty list gives true.
 */
using System;
using System.Collections.Generic;

namespace SharedHelpers
{
    public class EqualHelper
    {
        public static bool AreEqual(List<Func<bool>> funcs)
        {
            foreach (var f in funcs)
            {
                if (!f())
                {
                    return false;
                }
            }

            return true;
        }
    }
}
