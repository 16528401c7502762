using System;
using MivaNix.Meta;
using Cognex.Rbbt.Interop;

namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// The .NET type of a type meta: the wrapper type registered for the meta's native type id.
    /// </summary>
    public static class TypeMetaExtensions
    {
        public static Type GetNetType(this TypeMeta typeMeta)
        {
            return Conversion.GetType(new IntPtr((long)typeMeta.Id));
        }

        /// <summary>The type meta of a .NET type (the inverse of GetNetType).</summary>
        public static TypeMeta GetTypeMeta(this Type type)
        {
            return new TypeMeta(type);
        }
    }
}
