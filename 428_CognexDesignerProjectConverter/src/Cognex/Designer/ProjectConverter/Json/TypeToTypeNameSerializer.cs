using Cognex.Designer.ProjectConverter;
using System;
using System.Runtime.Serialization;

// (the namespace's prefix stood twice, Cognex.Designer.ProjectConverter.Cognex.Designer.ProjectConverter.Json, which hid
// the converter's own namespaces from all its files: mended)
namespace Cognex.Designer.ProjectConverter.Json
{
    internal class TypeToTypeNameSerializer : SerializationBinder
    {
        /// <summary>
        /// The assembly name is ignored; lookup is by type name alone.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            return SystemTypeResolver.TypeFromName(typeName);
        }

        public override void BindToName(Type type, out string assemblyName, out string typeName)
        {
            // Null keeps the assembly out of the written type name, so names stay stable across
            // assemblies.
            assemblyName = null;
            typeName = SystemTypeResolver.TypeToName(type);              
        }
    }
}
