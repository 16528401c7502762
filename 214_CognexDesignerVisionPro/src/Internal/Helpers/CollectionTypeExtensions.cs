using System;
using System.Collections.Generic;

namespace Cognex.Designer.VisionPro.Internal.Helpers
{
    /// <summary>
    /// Extensions for <see cref="CollectionType"/>.
    /// </summary>
    public static class CollectionTypeExtensions
    {
        /// <summary>
        /// Gets the actual <see cref="Type"/> based on the collection type.
        /// </summary>
        /// <param name="collectionType">The logical collection type.</param>
        /// <param name="elementType">The element type.</param>
        /// <returns>The actual CLR <see cref="Type"/>.</returns>
        public static Type ToCollectionType(this CollectionType collectionType, Type elementType)
        {
            // Array gives a zero-based one-dimensional array, and List gives List<T>. For int
            // these are int[] and List<int>. Any other value, including null-like or undefined
            // enum values, throws NotSupportedException.
            switch (collectionType)
            {
                case CollectionType.Array:
                    return elementType.MakeArrayType();
                case CollectionType.List:
                    return typeof(List<>).MakeGenericType(elementType);
                default:
                    throw new NotSupportedException(string.Format(UIRString.Get(UIRStringId.CollectionTypeNotSupported), collectionType));
            }
        }
    }
}
