/*
 * Maps each ElementType value to its CLR type, so that a format's element type can be turned into
 * a Type.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks.Helpers
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using System;

    public static class ElementTypeExtensions
    {
        public static Type ToType(this ElementType elementType)
        {
            switch (elementType)
            {
                case ElementType.Byte:
                    return typeof(byte);
                case ElementType.Char:
                    return typeof(char);
                case ElementType.Short:
                    return typeof(short);
                case ElementType.Integer:
                    return typeof(int);
                case ElementType.Long:
                    return typeof(long);
                case ElementType.Double:
                    return typeof(double);
                case ElementType.String:
                    return typeof(string);
                case ElementType.Object:
                    return typeof(object);
                // Any other value, including an undefined integer cast to ElementType, throws
                // NotSupportedException with that value in the message.
                default:
                    throw new NotSupportedException(string.Format(Resources.ErrorElementTypeIsNotSupported, elementType));
            }
        }
    }
}
