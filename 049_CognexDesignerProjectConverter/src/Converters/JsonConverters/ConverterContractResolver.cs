/*
 * Lets a fixed map of types to converters set the converter on each contract Json.NET builds,
 * while every other contract keeps the default resolver's settings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Cognex.Designer.ProjectConverter.Converters.JsonConverters
{
    /// <summary>
    /// Contract resolver that assigns a specific <see cref="JsonConverter"/> to the contracts of registered types.
    /// </summary>
    internal class ConverterContractResolver : DefaultContractResolver
    {
        /// <summary>
        /// Keyed by exact type, so a type derived from a registered key gets no converter, because
        /// the lookup compares only the requested type.
        /// </summary>
        private readonly Dictionary<Type, JsonConverter> _converters;

        public ConverterContractResolver(Dictionary<Type, JsonConverter> converters)
        {
            _converters = converters;
        }

        protected override JsonContract CreateContract(Type objectType)
        {
            var contract = base.CreateContract(objectType);
            if (_converters.ContainsKey(objectType))
            {
                contract.Converter = _converters[objectType];
            }

            return contract;
        }
    }
}
