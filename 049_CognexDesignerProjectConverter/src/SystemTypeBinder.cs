/*
 * Maps serialized type names to types and back through SystemTypeResolver, ignoring assembly names
 * both ways, so the type is resolved purely by the name the resolver writes or accepts.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter
{
    internal class SystemTypeBinder : SerializationBinder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Type BindToType(string assemblyName, string typeName)
        {
            // The assembly name is discarded, so only the type name decides the result.
            return ResolveType(typeName);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
        {
            assemblyName = null;
            typeName = SystemTypeResolver.TypeToName(serializedType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ResolveType(object typeName)
        {
            // A non-null argument that is not a string throws InvalidCastException here.
            return SystemTypeResolver.TypeFromName((string)typeName);
        }
    }
}
