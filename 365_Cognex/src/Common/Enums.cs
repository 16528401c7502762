/*
 * Caches an enum type's values once per T from Enum.GetValues; the type checks are debug-only
 * asserts, and all callers share one mutable array.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.Common
{
    public static class Enums<T> where T : struct
    {
        public static readonly T[] Values;

        static Enums()
        {
            Debug.Assert(typeof(T).IsEnum);
            Debug.Assert(Enum.GetUnderlyingType(typeof(T)) == typeof(Int32));

            Values = (T[])Enum.GetValues(typeof(T));
        }
    }
}
