using System;
using System.Runtime.Serialization;
using JetBrains.Annotations;
using Newtonsoft.Json.Serialization;

using Cognex.Designer.ProjectConverter.Core;

namespace Cognex.Designer.ProjectConverter.Converters.JsonConverters
{
    /// <summary>
    /// Controls binding a type name to a type during JSON serialization/deserialization,
    /// using the <see cref="SystemTypeResolver"/>.
    /// </summary>
    internal class TypeConverterBinder : SerializationBinder, ISerializationBinder
    {
        /// <summary>
        /// Ignores the assembly name and resolves the type from its name alone.
        /// </summary>
        public override Type BindToType([CanBeNull] string assemblyName, string typeName)
        {
            return SystemTypeResolver.TypeFromName(typeName);
        }

        public override void BindToName(Type type, [NotNull] out string assemblyName, [NotNull] out string typeName)
        {
            // A null assembly name keeps the assembly out of the "$type" text.
            assemblyName = null;
            typeName = SystemTypeResolver.TypeToName(type);
        }
    }
}
