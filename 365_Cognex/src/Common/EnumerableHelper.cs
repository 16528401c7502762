/*
 * Counts a null sequence as empty; otherwise Any() checks for a first element.
 */
using System.Linq;
using System.Collections.Generic;

namespace Cognex.Common
{
    public static class EnumerableHelper
    {
        public static bool IsEmpty<T>(this IEnumerable<T> value)
        {
            return (value == null) || !value.Any();
        }
    }
}
