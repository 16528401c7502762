/*
 * Maps each of the eight handled ElementType values to its matching CLR type through one switch,
 * so a stored enum value can be turned back into a concrete element type.
 */
using System;

namespace Cognex.Designer.VisionPro.Internal.Helpers
{
    /// <summary>
    /// Extensions for <see cref="ElementType"/>.
    /// </summary>
    public static class ElementTypeExtensions
    {
        /// <summary>
        /// Converts <see cref="ElementType"/> to its CLR <see cref="Type"/>.
        /// </summary>
        /// <param name="elementType">The logical element type.</param>
        /// <returns>The corresponding CLR System.Type.</returns>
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
                // Any value outside the eight cases, such as an integer cast to ElementType,
                // throws NotSupportedException with the value formatted into a localized message.
                default:
                    throw new NotSupportedException(string.Format(UIRString.Get(UIRStringId.ElementTypeNotSupported), elementType));
            }
        }
    }
}
