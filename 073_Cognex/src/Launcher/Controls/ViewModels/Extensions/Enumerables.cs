using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Launcher.Controls.ViewModels.Extensions
{
    /// <summary>Tests over sequences (written from its callers, the firmware and camera view models).</summary>
    public static class Enumerables
    {
        /// <summary>True when no element matches the predicate; with no predicate, when the sequence is empty.</summary>
        public static bool None<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return predicate == null ? !source.Any() : !source.Any(predicate);
        }

        /// <summary>The sequence without its last <paramref name="count"/> elements (the browse view model's parent folder).</summary>
        public static IEnumerable<T> DropLast<T>(this IEnumerable<T> source, int count)
        {
            var list = source.ToList();
            return list.Take(System.Math.Max(0, list.Count - count));
        }
    }
}
