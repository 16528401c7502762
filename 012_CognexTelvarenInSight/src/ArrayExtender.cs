/*
 * Filters a string array with a predicate and returns the matching strings as a new array, sorted
 * in default string order.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Telvaren.InSight {
    static class ArrayExtender {
        public static string[] FindAll(this string[] str, Predicate<string> pred) {
            List<string> ret = new List<string>(str.Length);
            foreach (string s in str) {
                if (pred(s)) {
                    ret.Add(s);
                }
            }
            ret.Sort();
            return ret.ToArray();
        }
    }
}
