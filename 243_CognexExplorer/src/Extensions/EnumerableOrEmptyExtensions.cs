using System.Collections.Generic;
using System.Linq;

namespace Cognex.Extensions
{
    /// <summary>
    /// Lets a possibly null sequence be enumerated as an empty one (DialogStateCache and the
    /// In-Sight enumerator model read optional lists this way).
    /// </summary>
    public static class EnumerableOrEmptyExtensions
    {
        public static IEnumerable<T> OrEmpty<T>(this IEnumerable<T> source)
        {
            return source ?? Enumerable.Empty<T>();
        }
    }
}
