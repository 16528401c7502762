using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal
{
    /// <summary>
    /// Plain key/value state collection; each entry is unwrapped to its raw value when serialized,
    /// so the output holds bare values rather than state wrappers.
    /// </summary>
    [DataContract]
    public class DataStateDictionary : ICustomSerializable
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DataStateDictionary"/> class.
        /// </summary>
        public DataStateDictionary()
        {
            this.State = new Dictionary<string, KeyDataState>();
        }

        /// <summary>
        /// Holds the project item data.
        /// </summary>
        [DataMember(Order = 1)]
        public Dictionary<string, KeyDataState> State { get; set; }

        /// <summary>
        ///     This method tried to get a value from the
        ///     dictionary
        /// </summary>
        /// <typeparam name="T">The expected type of the value</typeparam>
        /// <param name="key">The dictionary key</param>
        /// <param name="value">The value (if the key was found)</param>
        /// <returns>True if the dictionary contains the key</returns>
        public bool TryGetValue<T>(string key, out T value)
        {
            // A key that is present but maps to a null state passes this check and then throws on
            // the GetValue call below.
            if(!State.ContainsKey(key))
            {
                value = default(T);
                return false;
            }
            
            var keyDataState = State[key];
            // The cast throws InvalidCastException when the stored value is not a T, and throws
            // NullReferenceException when the value is null and T is a value type. A missing key
            // is the only case that returns false.
            value = (T)keyDataState.GetValue();
            return true;
        }

        /// <summary>
        ///     This method tries to get the value from the dictionary
        ///     or retuns the default value if not found
        /// </summary>
        /// <typeparam name="T">The value type</typeparam>
        /// <param name="key">The dictionary key</param>
        /// <param name="defaultValue">The value of the key was not found</param>
        /// <returns>The value or the default value</returns>
        public T TryGetValue<T>(string key, T defaultValue)
        {
            // Falls back to defaultValue only when the key is absent; a wrong-typed value still
            // throws from the cast.
            return TryGetValue(key, out T value) ? value : defaultValue;
        }

        /// <summary>
        /// Gets the object to serialize.
        /// </summary>
        /// <returns>Returns the object to serialize.</returns>
        public object ToSerializableObject()
        {
            var converted = new Dictionary<string, object>();

            //We need to convert the key data states: 
            foreach (var keyDataState in this.State.NullToEmpty())
            {
                var key = keyDataState.Key;

                // A failing entry is logged and left out of the result, so the output can have
                // fewer keys than State. The remaining entries still convert.
                try
                {
                    var value = keyDataState.Value.GetValue();
                    converted.Add(key, value);
                }
                catch(Exception ex)
                {
                    // The "$" inside the interpolated string is literal text, so the message reads
                    // "...for $name".
                    Logger.ErrorException($"Error converting key data state for ${key}", ex);
                }
            }

            return converted;
        }
    }
}
