/*
 * Holds key/value pairs in memory only, in a thread-safe dictionary, so values last only as long
 * as this instance.
 */
using System;
using System.Collections.Concurrent;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Implementation.Tags
{
    internal class TemporaryStorage : IPersistentTableStorage
    {
        ConcurrentDictionary<string, object> data = new ConcurrentDictionary<string, object>();

        public bool TryGetValue(string key, Type expectedReturnType, out object value)
        {
            // expectedReturnType is not checked; the value comes back as stored.
            return data.TryGetValue(key, out value);
        }

        public void SetValue(string key, object value)
        {
            // An existing entry for the key is overwritten.
            data.AddOrUpdate(key, value, (id, oldValue) => value);
        }
    }
}
