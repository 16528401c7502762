/*
 * Turns .NET types into code-completion type specifications: arrays recurse on their element type
 * and wrap the result, registered types come from the supplied definitions, and any other type
 * falls back to its bare type name.
 */
using System;

namespace Cognex.Designer.Scripting.IDE.Internal.CodeCompletion
{
    public class DotNetToTypeSpecification
    {
        public static ITypeSpecification GetTypeSpecificationFor(IScriptTypeDefinitions typeDefinitions, Type type)
        {
            if (type.IsArray)
            {
                // A jagged int[][] recurses twice, giving [[Int32]] when Int32 has no registered
                // specification.
                return new ArrayTypeSpecification(GetTypeSpecificationFor(typeDefinitions, type.GetElementType()));
            }

            if (!typeDefinitions.TypeSpecifications.TryGetValue(type, out var typeSpecification))
            {
                typeSpecification = new SimpleNamedTypeSpecification(type.Name);
            }

            return typeSpecification;
        }

        public static bool IsJsPrimitiveType(Type type)
        {
            if (type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime))
            {
                return true;
            }

            if (type == typeof(nint) || type == typeof(nuint))
            {
                return false;
            }

            return type.IsPrimitive;
        }

    }
}
