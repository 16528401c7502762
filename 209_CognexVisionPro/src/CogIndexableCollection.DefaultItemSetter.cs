using System.Collections.Generic;

namespace Cognex.VisionPro
{
	// The rest of the serializable item setter of CogIndexableCollection.cs: the setter that
	// CreateInstance hands to the collection.
	public partial class CogIndexableCollection<T>
	{
		protected partial class SerializableDelegate<U>
		{
			/// <summary>
			/// Writes the item into the inner list at the index, unless the same item (by value for
			/// value types, by reference otherwise) is there already.
			/// </summary>
			public void DefaultItemSetter(int index, T value)
			{
				if (!SameRefOrEqualVal(_inner[index], value))
					_inner[index] = value;
			}
		}
	}
}
