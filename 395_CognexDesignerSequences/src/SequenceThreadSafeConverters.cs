using Cognex.Designer.Sequences.Internal;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Cognex.Designer.Sequences
{
    /// <summary>
    /// Encapsulates methods that represent converters for serlization and deserialization
    /// </summary>
    public abstract class SequenceThreadSafeConverters
    {

        /// <summary>
        /// The converters which used for converting non-serializable to serializable objects and vice versa.
        /// </summary>
        static private readonly Dictionary<Type, Func<object, object>> converters = new Dictionary<Type, Func<object, object>>();

        /// <summary>
        /// Registers a convert function for oranizing all the conversions according to the given type.
        /// </summary>
        /// <param name="type">the type of the convert object has.</param>
        /// <param name="converterFunction">the convert function which converts an non serializable object to storable object or vice versa.</param>
        static public void Register(Type type, Func<object, object> converterFunction)
        {
            // Register, TryConvert and Reset all share one static table across the process.
            if (type == null)
                throw new ArgumentNullException(nameof(type));

            if (converterFunction == null)
                throw new ArgumentNullException(nameof(converterFunction));

            // Only an exact type match counts as a duplicate. A base type and a derived type can
            // both be registered, and the message names the assembly that defines the type.
            lock (converters)
            {
                if (converters.ContainsKey(type))
                {
                    var assemblyName = type.Assembly.GetName().Name;
                    throw new Exception(assemblyName + " tried to override a converter, which hasn't been allowed in the previous version");
                }
                converters.Add(type, converterFunction);
            }
        }

        /// <summary>
        /// Try convert the value to other type
        /// </summary>
        /// <param name="value">object need to be converted</param>
        /// <param name="covertedValue">object after converting</param>
        /// <returns></returns>
        static public bool TryConvert(object value, out object covertedValue)
        {
            // A null value throws NullReferenceException here.
            Type originalType = value.GetType();
            // The first key assignable from the runtime type wins. Dictionary enumeration order is
            // unspecified, so if a base and a derived type both match, either one may apply.
            Func<object, object> converter = null;
            lock (converters)
            {
                foreach (var converterKeyValuePair in converters)
                {
                    if (converterKeyValuePair.Key.IsAssignableFrom(originalType))
                    {
                        converter = converterKeyValuePair.Value;
                        break;
                    }
                }
            }
            if (converter != null)
            {
                covertedValue = converter.Invoke(value);
                return true;
            }

            covertedValue = null;
            return false;
        }

        /// <summary>
        /// Reset the status of thread safe converter.
        /// </summary>
        static public void Reset()
        {
            // After clearing, a type that was registered before can be registered again.
            lock (converters)
            {
                converters.Clear();
            }
        }
    }
}
