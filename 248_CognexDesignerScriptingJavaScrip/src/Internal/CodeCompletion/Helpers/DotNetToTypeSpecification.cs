/*
 * Turns a .NET type into the type specification used by code completion, preferring registered
 * specifications and falling back to a name only, and decides which .NET types count as script
 * primitives.
 */
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.TypeSpecifications;
using System;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers
{
    public class DotNetToTypeSpecification
    {
        /// <summary>
        /// Arrays are unwrapped one level per call. For example, int[][] becomes an array of an
        /// array of the specification for Int32, which is either the registered entry or a plain
        /// name "Int32".
        /// </summary>
        public static TypeSpecification GetTypeSpecificationFor(IScriptTypeDefinitions typeDefinitions,Type type)
        {
            TypeSpecification typeSpecification;
            if (type.IsArray)
            {
                return new ArrayTypeSpecification(GetTypeSpecificationFor(typeDefinitions, type.GetElementType()));
            }
            if (typeDefinitions.TypeSpecifications.TryGetValue(type, out typeSpecification))
            {
                return typeSpecification;
            }
            // Unregistered types fall back to the short name, without the namespace.
            return new SimpleNamedTypeSpecification(type.Name);
        }

        public static bool IsJsPrimitiveType(Type type)
        {
            if ((type == typeof(string)) || (type == typeof(decimal)) || (type == typeof(DateTime)))
            {
                return true;
            }
            // IntPtr and UIntPtr report IsPrimitive as true, so they are excluded here before the
            // general check.
            if ((type == typeof(IntPtr)) || (type == typeof(UIntPtr)))
            {
                return false;
            }
            return type.IsPrimitive;
        }
    }
}
