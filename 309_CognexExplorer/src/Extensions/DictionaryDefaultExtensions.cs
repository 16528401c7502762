using System.Collections.Generic;

namespace Cognex.Extensions
{
    /// <summary>
    /// Looks a key up and gives the caller's fallback when it is missing (the emulator modes'
    /// version table is read this way).
    /// </summary>
    public static class DictionaryDefaultExtensions
    {
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : defaultValue;
        }
    }
}
