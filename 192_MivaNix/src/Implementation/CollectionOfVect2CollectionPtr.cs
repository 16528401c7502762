/*
 * Declares the abstract contract for a list of Vect2Collection items. The list raises
 * before-and-after events for clear, insert, move, remove and replace, on top of the shared
 * Changed event with its suspend and resume calls. Every member except the non-generic enumerator
 * is abstract, so a subclass supplies all storage, indexing and event raising, and exposes its
 * native object through Handle.
 */
using Cognex.Rbbt.Interop;
using System;
using System.Collections;
using System.Collections.Generic;

namespace MivaNix.Implementation
{
    using EventArgs = System.EventArgs;
	public abstract class CollectionOfVect2CollectionPtr : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<Vect2Collection>, Cognex.Rbbt.ICollection<Vect2Collection>, Cognex.Rbbt.ICollectionEvents<Vect2Collection>
	{
		public const long SfItem = 1;
		public const long SfCount = 2;

		public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle { get; }

		#region Events
		/// <summary>
		/// Changed is overridden from ChangedEventShareableBase, while the ten events below are new
		/// to this type and come in before-and-after pairs such as Clearing and Cleared.
		/// </summary>
		public abstract override event System.EventHandler<ChangedEventArgs> Changed;
		public abstract event System.EventHandler<EventArgs> Clearing;
		public abstract event System.EventHandler<EventArgs> Cleared;		
		public abstract event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<Vect2Collection>> InsertingItem;
		public abstract event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<Vect2Collection>> InsertedItem;
		public abstract event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem;
		public abstract event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem;
		public abstract event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<Vect2Collection>> RemovingItem;
		public abstract event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<Vect2Collection>> RemovedItem;
		public abstract event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<Vect2Collection>> ReplacingItem;
		public abstract event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<Vect2Collection>> ReplacedItem;
		#endregion
		
		/// <summary>
		/// Count is an int while Capacity and Reserve use long, so a comparison between them widens
		/// Count.
		/// </summary>
		public abstract int Count { get; }
		public abstract bool IsReadOnly { get; }
		public abstract long Capacity { get; }
		public abstract override int ChangedEventSuspended { get; }
		public abstract Vect2Collection GetItem(int index);
		public abstract void Add(Vect2Collection value);
		public abstract void Clear();
		public abstract bool Contains(Vect2Collection item);
		public abstract int IndexOf(Vect2Collection item);
		public abstract void Insert(int index, Vect2Collection value);
		/// <summary>
		/// setItem and the indexer setter both write at an index; a subclass implements each, so
		/// callers may reach a slot through either one.
		/// </summary>
		public abstract void setItem(int index, Vect2Collection value);
		public abstract void Move(int fromIndex, int toIndex);
		public abstract bool Remove(Vect2Collection value);
		public abstract void RemoveAt(int index);
		public abstract void Reserve(long index);
		public abstract override void ResumeAndRaiseChangedEvent();
		public abstract override void SuspendChangedEvent();
		public abstract override MivaNix.Meta.TypeMeta GetTypeMeta();
		public abstract override string ToString();
		public abstract void CopyTo(Vect2Collection[] array, int arrayIndex);
		public abstract IEnumerator<Vect2Collection> GetEnumerator();
		public abstract Vect2Collection this[int index] { get; set; }
		/// <summary>
		/// The non-generic IEnumerable enumerator forwards to the abstract generic GetEnumerator,
		/// so a subclass writes only one enumerator and both kinds of foreach see the same
		/// sequence.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

	}
}
