/*
 * Maps CLR types to type-name strings for Json.NET and back, with both directions going through
 * SystemTypeResolver. BindToName starts from the resolver's name for the type. The first time it
 * sees a type that is still named by its assembly-qualified name, it records the type. If that
 * type also carries DataContractAttribute, it uses the contract name instead (or the
 * assembly-qualified name when the contract name is empty) and registers that alias so BindToType
 * can resolve it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Serialization.Json.Internal
{
    internal class TypeNameBinder : SerializationBinder, ISerializationBinder
    {
        /// <summary>
        /// Every type that has passed the assembly-qualified-name check, with or without a
        /// contract, so the alias step runs at most once per type per binder.
        /// </summary>
        private readonly HashSet<Type> m_typesWithGeneratedNames = new HashSet<Type>();

        public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
        {
            var dataContractName = default(string);

            // A null assembly name leaves the whole identifier in typeName.
            assemblyName = null;

            typeName = SystemTypeResolver.TypeToName(serializedType);

            if (m_typesWithGeneratedNames.Contains(serializedType))
            {
                return;
            }

            // Only types that are still known by their fully-qualified assembly name get a data contract alias.
            if (typeName != serializedType.AssemblyQualifiedName)
            {
                return;
            }

            m_typesWithGeneratedNames.Add(serializedType);

            if (!serializedType.IsDefined(typeof (DataContractAttribute)))
            {
                return;
            }

            dataContractName = serializedType.GetCustomAttribute<DataContractAttribute>().Name;
            if (string.IsNullOrEmpty(dataContractName))
            {
                dataContractName = serializedType.AssemblyQualifiedName;
            }
            typeName = dataContractName;

            // Ensure a mapping from the serialized type name to the serialized type so it can be deserialized later.
            SystemTypeResolver.AddTypeAlias(typeName, serializedType);
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            try
            {
                if (string.IsNullOrEmpty(assemblyName))
                {
                    return SystemTypeResolver.TypeFromName(typeName);
                }

                // Rejoins a split name into the "type, assembly" form before resolving.
                return SystemTypeResolver.TypeFromName($"{typeName}, {assemblyName}");
            }
            catch (Exception)
            {
                // Any failure to resolve falls back to JObject, so unknown types load as raw JSON
                // objects instead of aborting deserialization.
                return typeof (Newtonsoft.Json.Linq.JObject);
            }
        }
    }
}
