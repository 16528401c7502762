using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.Data
{
	/// <summary>Synchronizes two sorted lists requiring them to have matching items at random access index positions. Items
	/// can be added to the destination list at arbitrary locations in the list, but items can not be added to the end of
	/// the list alone.</summary>
	[ComVisible( false )]
	public sealed class TelvarenListSynchronizer<DestinationItemType, SourceItemType>
	{
		/// <summary>Compare items in the two lists. Typically this method cannot distinguish between items in the source and destination lists
		/// (i.e., you cannot use the source type to adjust the comparison or vice versa).</summary>
		[ComVisible( false )]
		public delegate int Compare( DestinationItemType destinationItem, SourceItemType sourceItem );

		/// <summary>Resolves differences in corresponding items. (For instance, when properties need to be transferred.)</summary>
		/// <param name="destinationIndex">Index of corresponding item in the destination list.</param>
		/// <param name="sourceIndex">Index of corresponding item in the source list.</param>
		/// <returns>True if something was changed in the destination list.</returns>
		[ComVisible( false )]
		public delegate bool Match( DestinationItemType destinationItem, SourceItemType sourceItem, int destinationIndex, int sourceIndex );

		/// <summary>Inserts a missing item in the destination list.</summary>
		[ComVisible( false )]
		public delegate void Insert( int destinationIndex, SourceItemType sourceItem );

		/// <summary>Removes a spurious item in the destination list.</summary>
		[ComVisible( false )]
		public delegate void Remove( int destinationIndex );

		/// <summary>Synchronize a sorted source list with a sorted destination list. The two lists need to be relatively
		/// identical usually, or the parameters need to be chosen judiciously since the destination list can only be modified
		/// where corresponding items already exist.</summary>
		/// <param name="destinationList">Destination list to be updated with changes from the source list.</param>
		/// <param name="sourceList">The source of the data to be used to synchronize the destination list..</param>
		/// <param name="sourceItemValid">Test that skips over invalid values in the source list.</param>
		/// <param name="beyondEndOfSource">Returns true when the source list has been exhausted. May be null, in which case
		/// invalid values in <paramref name="sourceList"/> are simply skipped.</param>
		/// <param name="itemComparer">Compares an item from the source list to one in the destination list.</param>
		/// <param name="matchItems">Decides how to synchronize corresponding items from the source and destination lists.</param>
		/// <param name="insertItem">Method routed to insert a missing item in the destination list.</param>
		/// <param name="removeItem">Method routed to remove a spurious item in the destination list.</param>
		/// <returns>True if something was changed in the destination list.</returns>
		public static bool Synchronize( IList<DestinationItemType> destinationList, IEnumerable sourceList, Predicate<SourceItemType> sourceItemValid, Predicate<SourceItemType> beyondEndOfSource, Compare itemComparer, Match matchItems, Insert insertItem, Remove removeItem )
		{
			bool changed = false;

			int destinationIndex = -1;
			int sourceIndex = -1;

			// Both indexes start at -1 and are advanced before use, so after the loop
			// destinationIndex is the last destination position that was kept or inserted.
			foreach( SourceItemType sourceItem in sourceList )
			{
				++sourceIndex;

				if( !sourceItemValid( sourceItem ) )
				{
					// An invalid item counts as the end of the source only when beyondEndOfSource
					// is given and returns true; otherwise it is skipped but still advances
					// sourceIndex.
					if( (null != beyondEndOfSource) && beyondEndOfSource( sourceItem ) )
						break;

					continue;
				}

				bool matched = false;
				while( true )
				{
					++destinationIndex;
					if( destinationIndex >= destinationList.Count )
						break;

					DestinationItemType destinationItem = destinationList[ destinationIndex ];

					int match = itemComparer( destinationItem, sourceItem );
					if( match == 0 )
					{
						if( null != matchItems )
							changed |= matchItems( destinationItem, sourceItem, destinationIndex, sourceIndex );
						matched = true;
						break;
					}
					else if( 0 < match )
					{
						break;
					}

					// A destination item that sorts before the source item has no counterpart and
					// is removed; the index is backed up so the item that shifts into this slot is
					// compared next.
					removeItem( destinationIndex );
					changed = true;
					--destinationIndex; // Back up to not advance...
				}

				if( !matched )
				{
					// Inserting at destinationIndex puts the item in front of the item that
					// compared greater, or at Count when the destination is exhausted; the index
					// then points at the new item.
					insertItem( destinationIndex, sourceItem );
					changed = true;
				}
			}

			// Removes every destination item after the last kept or inserted one, working from the
			// end so lower indexes stay valid. With an empty source, destinationIndex is -1 and
			// all items are removed.
			for( int  i = destinationList.Count - 1; destinationIndex < i; --i )
			{
				removeItem( i );
				changed = true;
			}

			return changed;
		}
	}
}
