using System;

namespace Cognex.Designer.VisionPro.Internal.Helpers
{
    /// <summary>
    /// An extension method of the enum <see cref="ElementType" />
    /// </summary>
    public static class ElementTypeExtensions
    {
        /// <summary>
        /// Convert the <see cref="ElementType" /> enum to a Type.
        /// </summary>
        /// <param name="elementType">Type of the element.</param>
        /// <returns>
        /// A Type based on the provided <see cref="ElementType" />.
        /// </returns>
        /// <exception cref="System.NotSupportedException">The type you requested is not supported.</exception>
        public static Type ToType(this ElementType elementType)
        {
            // Each enum value maps to one CLR type; a value added to ElementType throws here until
            // a case is added for it.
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
                // Object is the catch-all element type for entries with no more specific kind.
                case ElementType.Object:
                    return typeof(object);
                default:
                    throw new NotSupportedException(string.Format("Type {0} not supported.", elementType));
            }
        }
    }
}
