/*
 * Json.NET contract resolver that attaches caller-supplied converters by type: each contract is
 * first built by the default resolver, then given the converter mapped to that type, if there is
 * one. The dictionary is kept by reference, so the caller's instance is the one consulted.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace ProjectConverter.Serialization
{
    internal class ConverterContractResolver : DefaultContractResolver
    {
        private readonly Dictionary<Type, JsonConverter> converters;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConverterContractResolver(Dictionary<Type, JsonConverter> typeConverters) {
            ProjectConverter.Runtime.ModuleInitializer.Initialize();
            converters = typeConverters;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override JsonContract CreateContract(Type objectType)
        {
            JsonContract contract;
            contract = base.CreateContract(objectType);
            // Matches the exact type only, so a converter registered for a base class or interface
            // is not applied to derived types.
            if (converters.ContainsKey(objectType))
            {
                contract.Converter = converters[objectType];
            }
            return contract;
        }
    }
}
