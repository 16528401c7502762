/*
 * Declares the abstract contract for a list of bytes with before-and-after events for each clear,
 * insert, move, remove and replace, plus the inherited Changed event that can be suspended and
 * resumed. It matches the Vect2Collection list member for member with byte as the item type. Only
 * the non-generic enumerator has a body; subclasses provide storage, events and the native Handle.
 */
using Cognex.Rbbt.Interop;
using System;
using System.Collections;
using System.Collections.Generic;

namespace MivaNix.Implementation
{
    using EventArgs = System.EventArgs;
	public abstract class CollectionOfuint8_t : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<byte>, Cognex.Rbbt.ICollection<byte>, Cognex.Rbbt.ICollectionEvents<byte>
	{
		public const long SfItem = 1;
		public const long SfCount = 2;

		public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle { get; }

		#region Events
		public abstract override event System.EventHandler<ChangedEventArgs> Changed;
		public abstract event System.EventHandler<EventArgs> Clearing;
		public abstract event System.EventHandler<EventArgs> Cleared;		
		public abstract event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<byte>> InsertingItem;
		public abstract event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<byte>> InsertedItem;
		/// <summary>
		/// The move events use CollectionMoveEventArgs, which is not generic over byte, unlike the
		/// insert, remove and replace arguments.
		/// </summary>
		public abstract event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem;
		public abstract event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem;
		public abstract event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<byte>> RemovingItem;
		public abstract event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<byte>> RemovedItem;
		public abstract event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<byte>> ReplacingItem;
		public abstract event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<byte>> ReplacedItem;
		#endregion
		
		public abstract int Count { get; }
		public abstract bool IsReadOnly { get; }
		public abstract long Capacity { get; }
		public abstract override int ChangedEventSuspended { get; }
		public abstract byte GetItem(int index);
		public abstract void Add(byte value);
		public abstract void Clear();
		public abstract bool Contains(byte item);
		public abstract int IndexOf(byte item);
		public abstract void Insert(int index, byte value);
		public abstract void setItem(int index, byte value);
		public abstract void Move(int fromIndex, int toIndex);
		public abstract bool Remove(byte value);
		public abstract void RemoveAt(int index);
		/// <summary>
		/// Reserve takes a long like Capacity, while every index elsewhere in this type is an int.
		/// </summary>
		public abstract void Reserve(long index);
		public abstract override void ResumeAndRaiseChangedEvent();
		public abstract override void SuspendChangedEvent();
		public abstract override MivaNix.Meta.TypeMeta GetTypeMeta();
		public abstract override string ToString();
		public abstract void CopyTo(byte[] array, int arrayIndex);
		public abstract IEnumerator<byte> GetEnumerator();
		public abstract byte this[int index] { get; set; }
		/// <summary>
		/// Forwards the non-generic enumerator to the abstract generic one, so a subclass
		/// implements enumeration once.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

	}
}
