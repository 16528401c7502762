using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Cognex.Rbbt;
using MivaNix.Implementation;
using MivaNix.Meta;
using MivaNix.ImageProcessing.Implementation;
using MivaNix.ImageProcessing;

namespace MivaNix.ImageProcessing.Implementation
{
    using EventArgs = System.EventArgs;
	/// <summary>
	/// Abstract base for a collection of morphology elements. It exposes list access plus paired
	/// before/after events for clear, insert, move, remove and replace. Concrete types supply
	/// storage and the native handle.
	/// </summary>
	public abstract class CollectionOfIPOneImageGreyMorphology3x3ElementPtr : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element>, System.Collections.Generic.IReadOnlyList<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element>, System.Collections.Generic.IEnumerable<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyCollection<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element>, Cognex.Rbbt.ICollection<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element>, System.Collections.Generic.IList<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element>, System.Collections.Generic.ICollection<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element>, Cognex.Rbbt.ICollectionEvents<MivaNix.ImageProcessing.IPOneImageGreyMorphology3x3Element>
	{
		// Summary:
		//     Sentinel value indicating a collection item.
		//
		// Returns:
		//     1
		public const long SfItem = 1L;

		//
		// Summary:
		//     Sentinel value indicating the count.
		//
		// Returns:
		//     2
		public const long SfCount = 2L;

		/// <summary>
		/// Identifies the native object behind this wrapper.
		/// </summary>
		public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get;
		}

		//
		// Summary:
		//     The state of the collection has changed.
		public abstract override event EventHandler<ChangedEventArgs> Changed;

		//
		// Summary:
		//     The collection is about to be cleared.
		public abstract event EventHandler<EventArgs> Clearing;

		//
		// Summary:
		//     The collection has been cleared.
		public abstract event EventHandler<EventArgs> Cleared;

		//
		// Summary:
		//     An item is about to be inserted.
		public abstract event EventHandler<CollectionInsertEventArgs<IPOneImageGreyMorphology3x3Element>> InsertingItem;

		//
		// Summary:
		//     An item has been inserted.
		public abstract event EventHandler<CollectionInsertEventArgs<IPOneImageGreyMorphology3x3Element>> InsertedItem;

		//
		// Summary:
		//     An item is about to be moved.
		public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;

		//
		// Summary:
		//     An item has been moved.
		public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;

		//
		// Summary:
		//     An item is about to be removed.
		public abstract event EventHandler<CollectionRemoveEventArgs<IPOneImageGreyMorphology3x3Element>> RemovingItem;

		//
		// Summary:
		//     An item has been removed.
		public abstract event EventHandler<CollectionRemoveEventArgs<IPOneImageGreyMorphology3x3Element>> RemovedItem;

		//
		// Summary:
		//     An item is about to be replaced.
		public abstract event EventHandler<CollectionReplaceEventArgs<IPOneImageGreyMorphology3x3Element>> ReplacingItem;

		//
		// Summary:
		//     An item has been replaced.
		public abstract event EventHandler<CollectionReplaceEventArgs<IPOneImageGreyMorphology3x3Element>> ReplacedItem;

		/// <summary>
		/// Count is an int, as the list interfaces require, while Capacity and Reserve take a long.
		/// </summary>
		public abstract int Count
		{
			get;
		}

		public abstract bool IsReadOnly
		{
			get;
		}

		public abstract long Capacity
		{
			get;
		}

		/// <summary>
		/// Reports the suspension state. Pair each SuspendChangedEvent with
		/// ResumeAndRaiseChangedEvent.
		/// </summary>
		public abstract override int ChangedEventSuspended
		{
			get;
		}

		/// <summary>
		/// Indexed read without the indexer. setItem is the matching write.
		/// </summary>
		public abstract IPOneImageGreyMorphology3x3Element GetItem(int index);

		/// <summary>
		/// The non-generic enumerator forwards to the generic GetEnumerator, so both enumerate the
		/// same sequence.
		/// </summary>
		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public abstract void Add(IPOneImageGreyMorphology3x3Element value);

		public abstract void Clear();

		public abstract bool Contains(IPOneImageGreyMorphology3x3Element item);

		public abstract int IndexOf(IPOneImageGreyMorphology3x3Element item);

		public abstract void Insert(int index, IPOneImageGreyMorphology3x3Element value);

		public abstract void setItem(Int32 index, IPOneImageGreyMorphology3x3Element value);

		public abstract void Move(int fromIndex, int toIndex);

		public abstract bool Remove(IPOneImageGreyMorphology3x3Element value);

		public abstract void RemoveAt(int index);

		/// <summary>
		/// Takes a long so it matches Capacity.
		/// </summary>
		public abstract void Reserve(long index);

		/// <summary>
		/// Ends a suspension started by SuspendChangedEvent and raises Changed.
		/// </summary>
		public abstract override void ResumeAndRaiseChangedEvent();

		public abstract override void SuspendChangedEvent();

		public abstract override TypeMeta GetTypeMeta();

		public abstract override string ToString();

		public abstract void CopyTo(IPOneImageGreyMorphology3x3Element[] array, int arrayIndex);

		public abstract IEnumerator<IPOneImageGreyMorphology3x3Element> GetEnumerator();

		/// <summary>
		/// The indexer and the GetItem/setItem pair both address items by a zero-based int index.
		/// </summary>
		public abstract IPOneImageGreyMorphology3x3Element this[int index]
		{
			get;
			set;
		}
	}
}
