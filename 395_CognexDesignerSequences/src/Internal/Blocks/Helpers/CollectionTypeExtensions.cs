namespace Cognex.Designer.Sequences.Internal.Blocks.Helpers
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Provides extension methods for working with <see cref="CollectionType"/>.
	/// </summary>
	public static class CollectionTypeExtensions
	{
		/// <summary>
		/// Converts the <paramref name="collectionType"/> into the appropriate <see cref="Type"/>.
		/// </summary>
		/// <param name="collectionType"></param>
		/// <param name="elementType"></param>
		/// <returns></returns>
		public static Type ToCollectionType(this CollectionType collectionType, Type elementType)
		{
			// Only Array and List are mapped; any other value, including an undefined cast, throws
			// instead of returning null.
			switch (collectionType)
			{
				case CollectionType.Array:
					return elementType.MakeArrayType();

				// Builds the closed generic type, for example elementType int gives List<int>.
				case CollectionType.List:
					return typeof(List<>).MakeGenericType(elementType);

				default:
					throw new NotSupportedException(
						string.Format(@"[""{0}"": {0}] not supported.", collectionType));
			}
		}
	}
}
