/*
 * Small helpers that dispose and then empty a collection of disposables, turn a null sequence into
 * an empty one, and read a stream's length without throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cognex.Designer.ProjectConverter.Core;

namespace Cognex.Designer.ProjectConverter
{
    public static class ExtensionMethods
    {
        public static void DisposeAll<TSource>(this ICollection<TSource> items)
            where TSource : IDisposable
        {
            // Items are disposed in order, and the collection is cleared only after all of them;
            // if one Dispose throws, later items stay undisposed and nothing is cleared.
            foreach (TSource item in items)
            {
                // ReSharper disable once CompareNonConstrainedGenericWithNull
                if (item != null)
                {
                    item.Dispose();
                }
            }

            items.Clear();
        }

        // ReSharper disable once UnusedMethodReturnValue.Global
        public static IEnumerable<TSource> NullToEmpty<TSource>(this IEnumerable<TSource> source)
        {
            // ReSharper disable once ConstantNullCoalescingCondition
            return source ?? Enumerable.Empty<TSource>();
        }

        public static bool TryGetLength(this Stream stream, out long length)
        {
            // Length throws on streams that cannot report it; any such exception gives false, with
            // length set to long.MaxValue.
            try
            {
                length = stream.Length;
                return true;
            }
            catch
            {
                length = long.MaxValue;
                return false;
            }
        }
    }
}
