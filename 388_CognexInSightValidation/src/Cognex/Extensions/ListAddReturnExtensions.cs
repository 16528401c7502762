using System.Collections.Generic;

namespace Cognex.Extensions
{
    /// <summary>
    /// Adds an item to a list and hands the same item back, so a caller can keep it and bind it in one
    /// expression (388's validation control binds each new UI action as it adds it).
    /// </summary>
    public static class ListAddReturnExtensions
    {
        public static T AddReturn<T>(this List<T> list, T item)
        {
            list.Add(item);
            return item;
        }
    }
}
