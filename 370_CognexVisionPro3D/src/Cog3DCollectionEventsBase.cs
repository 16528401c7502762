/*
 * Supplies the event plumbing for collections in this namespace: a serializable base class that
 * declares a before event and an after event for each kind of change (clear, insert, remove,
 * replace, move), along with protected hooks that raise them. Each change has a pair of hooks. The
 * On...ing hook only raises its before event. The On...ed hook raises its after event and then
 * calls OnChanged from the base class with bit flags naming what changed: SfItem, SfCount, or
 * both.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
	[Serializable]
	public abstract class Cog3DCollectionEventsBase: CogSerializableChangedEventBase, ICogCollectionEvents
	{
        /// <summary>
        /// Deserialization constructor; because every event field is NonSerialized, a deserialized
        /// instance starts with no subscribers on any event.
        /// </summary>
        protected Cog3DCollectionEventsBase(SerializationInfo info, StreamingContext ctxt) :
            base(info, ctxt)
        {
        }

        public Cog3DCollectionEventsBase() : 
            base()
        {
        }
		/// <summary>
		/// NonSerialized on the backing field keeps subscribers out of the serialized state. Each
		/// raise_ method copies the delegate to a local before the null check, so a subscriber
		/// removed on another thread between the check and the call cannot cause a null invocation.
		/// </summary>
		[field: NonSerialized]
		public virtual event EventHandler Clearing = null;
		protected virtual void raise_Clearing(object value0, EventArgs value1)
		{
			EventHandler handler = this.Clearing;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[field: NonSerialized]
		public virtual event EventHandler Cleared = null;
		protected virtual void raise_Cleared(object value0, EventArgs value1)
		{
			EventHandler handler = this.Cleared;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[field: NonSerialized]
		public virtual event CogCollectionInsertEventHandler InsertingItem = null;
		protected virtual void raise_InsertingItem(object value0, CogCollectionInsertEventArgs value1)
		{
			CogCollectionInsertEventHandler handler = this.InsertingItem;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[field: NonSerialized]
		public virtual event CogCollectionInsertEventHandler InsertedItem = null;
		protected virtual void raise_InsertedItem(object value0, CogCollectionInsertEventArgs value1)
		{
			CogCollectionInsertEventHandler handler = this.InsertedItem;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[field: NonSerialized]
		public virtual event CogCollectionRemoveEventHandler RemovingItem = null;
		protected virtual void raise_RemovingItem(object value0, CogCollectionRemoveEventArgs value1)
		{
			CogCollectionRemoveEventHandler handler = this.RemovingItem;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[field: NonSerialized]
		public virtual event CogCollectionRemoveEventHandler RemovedItem = null;
		protected virtual void raise_RemovedItem(object value0, CogCollectionRemoveEventArgs value1)
		{
			CogCollectionRemoveEventHandler handler = this.RemovedItem;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[field: NonSerialized]
		public virtual event CogCollectionReplaceEventHandler ReplacingItem = null;
		protected virtual void raise_ReplacingItem(object value0, CogCollectionReplaceEventArgs value1)
		{
			CogCollectionReplaceEventHandler handler = this.ReplacingItem;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[field: NonSerialized]
		public virtual event CogCollectionReplaceEventHandler ReplacedItem = null;
		protected virtual void raise_ReplacedItem(object value0, CogCollectionReplaceEventArgs value1)
		{
			CogCollectionReplaceEventHandler handler = this.ReplacedItem;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[field: NonSerialized]
		public virtual event CogCollectionMoveEventHandler MovingItem = null;
		protected virtual void raise_MovingItem(object value0, CogCollectionMoveEventArgs value1)
		{
			CogCollectionMoveEventHandler handler = this.MovingItem;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[field: NonSerialized]
		public virtual event CogCollectionMoveEventHandler MovedItem = null;
		protected virtual void raise_MovedItem(object value0, CogCollectionMoveEventArgs value1)
		{
			CogCollectionMoveEventHandler handler = this.MovedItem;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
        /// <summary>
        /// State flags handed to OnChanged; they are distinct bits meant to be combined with |, as
        /// SfItem | SfCount = 3.
        /// </summary>
        public const long SfItem = 1;
        public const long SfCount = 2;

        /// <summary>
        /// First bit not used here; a derived class can define its own flags starting at this value
        /// and doubling for each further one.
        /// </summary>
        protected const long SfNextSf = 4;

        private const long Sf0 = 0x1;

        /// <summary>
        /// Before hooks raise their event and report nothing to OnChanged; the change is reported
        /// only by the matching after hook.
        /// </summary>
        protected virtual void OnClearing()
        {
            raise_Clearing(this, new EventArgs());
        }

        protected virtual void OnCleared()
        {
            raise_Cleared(this, new EventArgs());
            // A clear affects both the items and the count, so both flags (value 3) are passed.
            OnChanged(SfItem | SfCount);
        }

        protected virtual void OnInsertingItem(int index, object value)
        {
            raise_InsertingItem(this, new CogCollectionInsertEventArgs(index, value));
        }

        protected virtual void OnInsertedItem(int index, object value)
        {
            raise_InsertedItem(this, new CogCollectionInsertEventArgs(index, value));
            // Insert and remove change the count as well as the items, so they pass SfItem |
            // SfCount.
            OnChanged(SfItem | SfCount);
        }

        protected virtual void OnRemovingItem(int index, object value)
        {
            raise_RemovingItem(this, new CogCollectionRemoveEventArgs(index, value));
        }
    
        protected virtual void OnRemovedItem(int index, object value)
        {
            raise_RemovedItem(this, new CogCollectionRemoveEventArgs(index, value));
            OnChanged(SfItem | SfCount);
        }

        protected virtual void OnReplacingItem(int index, object oldValue, object newValue)
        {
            raise_ReplacingItem(this, new CogCollectionReplaceEventArgs(index, oldValue, newValue));
        }

        protected virtual void OnReplacedItem(int index, object oldValue, object newValue)
        {
            raise_ReplacedItem(this, new CogCollectionReplaceEventArgs(index, oldValue, newValue));
            // A replace keeps the count unchanged, so only SfItem is passed.
            OnChanged(SfItem);
        }

        protected virtual void OnMovingItem(int fromIndex, int toIndex)
        {
            raise_MovingItem(this, new CogCollectionMoveEventArgs(fromIndex, toIndex));
        }

        protected virtual void OnMovedItem(int fromIndex, int toIndex)
        {
            raise_MovedItem(this, new CogCollectionMoveEventArgs(fromIndex, toIndex));
            // A move only reorders items without changing the count, so only SfItem is passed.
            OnChanged(SfItem);
        }
	}
}
