using System.Collections.Generic;
using System.Linq;

namespace Cognex.Launcher.Controls.ViewModels.Extensions
{
    /// <summary>Comparison of dictionaries (written from its caller, the device view model).</summary>
    public static class Dictionaries
    {
        /// <summary>True when both are null, or both hold the same keys with equal values.</summary>
        public static bool DictionaryEqual<TKey, TValue>(this IDictionary<TKey, TValue> first, IDictionary<TKey, TValue> second)
        {
            if (ReferenceEquals(first, second))
                return true;
            if (first == null || second == null || first.Count != second.Count)
                return false;
            return first.All(pair => second.TryGetValue(pair.Key, out var value) && Equals(pair.Value, value));
        }
    }
}
