using System;
using System.Collections;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/**
	 * @brief A minor extension to TelvarenComponentList to retrieve multiple components based
	 * on their hash codes.
	 * 
	 * @remarks
	 * This type is not thread safe.
	 * 
	 * This list ensures that all components of a particular hash code value are contiguous,
	 * but does not define their relative order.  This allows the list to use BinarySearch to
	 * retrieve the first component of a given hash code in its entirety.
	 * 
	 * All other methods perform exactly the same as TelvarenComponentList except that
	 * Add() places the new component amongst other components of the same hash code,
	 * Insert() is not supported, and IndexOf() uses the hash code to find
	 * the component index faster.
	 */
	[ComVisible(false)]
	[TelvarenSerializable]
	public class TelvarenHashedComponentList : TelvarenComponentList
	{
		public TelvarenHashedComponentList()
		{
		}

		public override void Add( ITelvarenComponent item )
		{
			if ( item == null )
				throw new ArgumentNullException( "item" );

			int itemHashCode = item.GetHashCode();

			int insertionIndex;

			if ( InternalList.Count == 0
			|| itemHashCode >= InternalList[InternalList.Count - 1].GetHashCode() )            // avoid binary search when list is naturally ordered
			{
				insertionIndex = InternalList.Count;
			}
			else
			{
				int indexOfExisting;

				int index = IndexOfAll( itemHashCode, out indexOfExisting );

				if ( index < 0 )                                // not found
					insertionIndex = ~index;
				else                                            // found
					insertionIndex = index + indexOfExisting;
			}

			InternalInsert( insertionIndex, item );
		}

		public override void Insert( int index, ITelvarenComponent item )
		{
			throw new NotSupportedException( "This list maintains items in hash code order and does not support inserting items at a specific index" );
		}

		/**
		 * @brief Quick-locates components using their hash codes as a lookup key.
		 */
		public override int IndexOf( object value )
		{
			int valueHashCode = value.GetHashCode();

			int result = IndexOf( valueHashCode );

			if ( result >= 0 )
			{
				object item = this[result];

				// It is possible that a collision in hash codes can cause us to retrieve the
				// wrong component if it does not refer to the exact component that we requested.
				// We must therefore walk forwards through the list until we reach
				// a hash code that does not match to ensure that there is no more chance of
				// a mismatch.

				do
				{
					if ( item == value )
						return result;

					result++;

					if ( result >= this.Count ) 
						break;

					item = this[result];
				}
				while ( item.GetHashCode() == valueHashCode );
			}

			return -1;
		}
   
		public int IndexOfAll( int hashCode, out int count )
		{
			int index = IndexOf( hashCode );

			if ( index < 0 )
				count = 0;
			else
			{
				int endIndex = index + 1;

				for ( ; endIndex < InternalList.Count && InternalList[endIndex].GetHashCode() == hashCode; endIndex++ );

				count = endIndex - index;
			}

			return index;
		}

		public int IndexOf( int hashCode )
		{
			int result = InternalList.BinarySearch(
				0,
				InternalList.Count,
				hashCode,
				HashCodeComparer.Only );

			for ( ; result > 0 && InternalList[result-1].GetHashCode() == hashCode; result-- ) ;

			return result;
		}

		private class HashCodeComparer : IComparer
		{
			public static readonly HashCodeComparer Only = new HashCodeComparer();

			int IComparer.Compare( object x, object y )
			{
				int left = x.GetHashCode();
				int right = y.GetHashCode();

				if ( left > right )
					return +1;
				else if ( left < right )
					return -1;
				else
					return 0;
			}
		}
	}
}
