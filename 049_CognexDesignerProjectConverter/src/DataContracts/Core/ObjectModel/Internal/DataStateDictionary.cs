/*
 * Holds named data states under a data contract and offers typed lookups or a plain
 * string-to-object dictionary for custom serialization. Lookups cast the stored state's value to
 * the requested type, while ToSerializableObject reads every value and logs any failure instead of
 * throwing it.
 */
using Cognex.Designer.ProjectConverter.Core;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal
{
    [DataContract]
    public class DataStateDictionary : ICustomSerializable
    {
        [DataMember(Order = 1)]
        public Dictionary<string, KeyDataState> State { get; set; }

        public DataStateDictionary() => State = new Dictionary<string, KeyDataState>();
        public bool TryGetValue<T>(string key, out T value)
        {
            if (!State.ContainsKey(key))
            {
                value = default;
                return false;
            }
            var state = State[key];
            // The cast throws if the stored value is not a T, so a present key of the wrong type
            // raises an error rather than returning false.
            value = (T)state.GetValue();
            return true;
        }

        public T TryGetValue<T>(string key, T defaultValue) { if (TryGetValue(key, out T value)) return value; return defaultValue; }

        public object ToSerializableObject()
        {
            var temp = new Dictionary<string, object>();
            foreach (var kvp in State.NullToEmpty())
            {
                // An entry whose value cannot be read is logged and left out, so the result may
                // have fewer keys than State.
                try { temp.Add(kvp.Key, kvp.Value.GetValue()); }
                catch (Exception x) { _Logger.Error(x, $"error in getting custom value, id: {kvp.Key}"); }
            }
            return temp;
        }

        private static readonly Logger _Logger = LogManager.GetCurrentClassLogger();
    }
}
