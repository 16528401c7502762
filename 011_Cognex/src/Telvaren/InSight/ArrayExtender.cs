/*
 * Adds an extension that filters a string array by a predicate and returns the matches as a new
 * array.
 */
using System.Collections.Generic;

namespace Cognex.Telvaren.InSight
{
    internal static class ArrayExtender
    {
        public static string[] FindAll(this string[] str, System.Predicate<string> pred)
        {
            var fa = new List<string>(str.Length);
            foreach (var s in str)
            {
                if (pred(s))
                {
                    fa.Add(s);
                }
            }
            // The matches come back in default string sort order, not in their input order.
            fa.Sort();
            return fa.ToArray();
        }
    }
}
