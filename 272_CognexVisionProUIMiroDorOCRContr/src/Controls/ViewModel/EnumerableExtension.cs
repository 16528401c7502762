/*
 * Returns the zero-based position of the first item that satisfies the condition, stopping there,
 * or -1 when no item matches or the sequence is empty.
 */
using System;
using System.Collections.Generic;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel
{
    public static class EnumerableExtension
    {
        public static int FirstIndexMatch<TItem>(this IEnumerable<TItem> items, Func<TItem, bool> matchCondition)
        {
            var index = 0;
            foreach (var item in items)
            {
                if (matchCondition(item))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }
    }
}
