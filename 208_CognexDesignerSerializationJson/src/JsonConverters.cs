using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core.Internal;
using Newtonsoft.Json;

namespace Cognex.Designer.Serialization.Json
{
    public abstract class JsonConverters
    {
        #region Static Fields

        /// <summary>
        /// all the registered converters
        /// </summary>
        private static Dictionary<Type, JsonConverter> converters = new Dictionary
            <Type, JsonConverter>();

        #endregion

        #region Members

        /// <summary>
        /// Registers a json converter for the specified type
        /// </summary>
        /// <param name="dataType">
        /// The type handled by the converter
        /// </param>
        /// <param name="converter">
        /// The converter
        /// </param>
        public static void RegisterJsonConverter(Type dataType, JsonConverter converter)
        {
            converters.Add(dataType, converter);
        }

        /// <summary>
        /// Determines whether [can convert] [the specified data type].
        /// </summary>
        /// <param name="dataType">
        /// Type of the data.
        /// </param>
        /// <returns>
        ///   <c>true</c> if [can convert] [the specified data type]; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanConvert(Type dataType)
        {
            return converters.Any(jsonConverter => dataType.IsSubType(jsonConverter.Key));
        }

        /// <summary>
        /// Gets the json converter for the specified type
        /// </summary>
        /// <param name="dataType">
        /// The data type.
        /// </param>
        /// <returns>
        /// The json converter for the specified type
        /// </returns>
        /// <exception cref="ArgumentException">
        /// There are no Json converters for the specified type.
        /// </exception>
        internal static JsonConverter GetConverter(Type dataType)
        {
            // First check if it's registered directly
            if (converters.ContainsKey(dataType))
                return converters[dataType];

            // Now, look at parent registrations
            foreach (KeyValuePair<Type, JsonConverter> jsonConverter in converters)
                if (dataType.IsSubType(jsonConverter.Key))
                    return jsonConverter.Value;

            // Couldn't find
            throw new ArgumentException("There are no Json converters for the specified type.");
        }

        #endregion
    }
}
