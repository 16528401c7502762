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
    }
}
