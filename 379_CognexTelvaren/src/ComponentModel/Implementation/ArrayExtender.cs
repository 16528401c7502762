/*
 * Collects the strings that satisfy a predicate into a new, sorted array.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Telvaren.ComponentModel.Implementation {
    static class ArrayExtender {
        public static string[] FindAll(this string[] str, Predicate<string> pred) {
            List<string> result = new List<string>(str.Length);
            foreach (string s in str) {
                if (pred(s)) {
                    result.Add(s);
                }
            }
            // Matches are sorted with the default string comparison, so their input order is lost.
            result.Sort();
            return result.ToArray();
        }
    }
}
