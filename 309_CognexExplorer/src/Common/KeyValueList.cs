using System.Collections.Generic;

namespace Cognex.Common
{
    /// <summary>
    /// An ordered list of key/value pairs that a collection initializer fills with { key, value }
    /// entries; keys may repeat and the order of adding is kept.
    /// </summary>
    public class KeyValueList<TKey, TValue> : List<KeyValuePair<TKey, TValue>>
    {
        public void Add(TKey key, TValue value)
        {
            Add(new KeyValuePair<TKey, TValue>(key, value));
        }
    }
}
