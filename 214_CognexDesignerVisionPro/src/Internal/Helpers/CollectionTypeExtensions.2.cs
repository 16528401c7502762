using System;
using System.Collections.Generic;

namespace Cognex.Designer.VisionPro.Internal.Helpers
{
    /// <summary>
    /// An extension method of the enum <see cref="CollectionType" />.
    /// </summary>
    public static class CollectionTypeExtensions
    {
        /// <summary>
        /// Convert the <see cref="CollectionType" /> enum  to a generic type.
        /// </summary>
        /// <param name="collectionType">The type of the collection.</param>
        /// <param name="elementType">The type of the element.</param>
        /// <returns>
        /// A generic type based on <see cref="CollectionType" /> enum.
        /// </returns>
        /// <exception cref="System.NotSupportedException">The type of collection you requested is not supported</exception>
        public static Type ToCollectionType(this CollectionType collectionType, Type elementType)
        {
            // Only Array and List are mapped; any other value throws NotSupportedException rather
            // than returning null.
            switch (collectionType)
            {
                case CollectionType.Array:
                    return elementType.MakeArrayType();
                case CollectionType.List:
                    // The open List<> is closed over the element type, so an int element gives
                    // List<int>.
                    return typeof(List<>).MakeGenericType(elementType);
                default:
                    throw new NotSupportedException(
                        string.Format("The type of collection you requested is not supported : {0}", collectionType));
            }
        }
    }
}
