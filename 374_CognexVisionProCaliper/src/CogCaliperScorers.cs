using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Caliper
{
#region Class

/// <summary>
/// Collection of caliper scorers.
/// </summary>
/// <!--
/// <include file='CognexCaliper.merged.xml' path='//interface[@name="ICogCaliperScorers"]/CONTENT' />
/// -->
[Serializable]
[CogDocRemarks(@"<include file='CognexCaliper.merged.xml' path='//interface[@name=""ICogCaliperScorers""]/CONTENT' />")]
[CogDocSummary(@"Collection of caliper scorers.")]
public partial class CogCaliperScorers : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent, ICollection, ICogCollectionEvents
{
	/// <summary>
	/// Shared by every instance. _com uses it to create a native collection whenever none is
	/// attached yet.
	/// </summary>
	[CogDocNone]
	protected static ccComFactory __factory;
	/// <summary>
	/// The native pointer is never serialized. A deserialized instance gets a new native object,
	/// and the serialization constructor pushes the saved state into it.
	/// </summary>
	[CogDocNone, NonSerialized]
	protected unsafe ICogCaliperScorers_Disp* __com = null;
	[CogDocNone]
 	protected bool __disposed = false;
	[CogDocNone]
        protected new static ICogComanagedCreator Creator = new CreatorClass();
	private static long forceInit;
	/// <summary>
	/// Returns the native collection, creating and attaching one on first use, so even read-only
	/// members allocate native state. After disposal, every member that goes through here throws
	/// ObjectDisposedException instead of recreating the object.
	/// </summary>
	[CogDocNone]
	internal virtual unsafe ICogCaliperScorers_Disp* _com()
	{
		if (__disposed)
			throw new System.ObjectDisposedException("CogCaliperScorers");
		else if (__com == null)
			attachCom((ICogCaliperScorers_Disp*)__factory.CreateInstance());
		return __com;
	}
	private unsafe CogCaliperScorers(
		SerializationInfo info  //@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="T:System.Runtime.Serialization.SerializationInfo"]/*' />
		, StreamingContext context  //@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="T:System.Runtime.Serialization.StreamingContext"]/*' />
	)
	{
		// _com() first creates an empty native collection, and the saved state is then loaded into
		// it.
		Module1.IntSink_SetInfoAndContextDelegate((IUnknown*)_com(), info, context);
		// Keeps this wrapper reachable until the native call returns. Without it the wrapper could
		// be finalized, releasing the native collection, while the raw pointer is still in use.
		GC.KeepAlive(this);
	}

	[CogDocSummary("Constructs a new instance of this class.")]
	public CogCaliperScorers() {}
	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogCaliperScorers(IntPtr impl)
	{
		// Attaches an existing native object, so _com will not create a new one.
		SetImpl(impl);
	}
	[CogDocNone]
	unsafe IntPtr IDaltaVanInternal.GetImpl()
	{
		// Taking the pointer forces native creation. The pointer stays valid only while this
		// wrapper is alive and not disposed.
		IntPtr ret = (IntPtr)_com();
		return ret;
	}
	[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	private void COMDispose()
	{
		COMFinalize();
	}

	void ISerializable.GetObjectData(
		SerializationInfo info  //@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="T:System.Runtime.Serialization.SerializationInfo"]/*' />
		, StreamingContext context  //@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="T:System.Runtime.Serialization.StreamingContext"]/*' />
	)
	{
		GetObjectData(info, context);
	}
	
	protected virtual unsafe void GetObjectData(
		SerializationInfo info  //@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="T:System.Runtime.Serialization.SerializationInfo"]/*' />
		, StreamingContext context  //@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="T:System.Runtime.Serialization.StreamingContext"]/*' />
	)
	{
		// The native side writes its own state into info. The serialization constructor hands that
		// same info back to it.
		Module1.IntSink_GetObjectDataDelegate((IUnknown*)_com(), info, context);
		// Only a persistence save resets HasChanged. Cloning and other streaming contexts leave
		// the flag as it was.
		if ((context.State & StreamingContextStates.Persistence) != 0)
			((ICogHasChanged)this).HasChanged = false;
		GC.KeepAlive(this);
	}
	/// <summary>
	/// Forwards to the protected virtual Clone, so calls through ICloneable reach a derived class's
	/// override.
	/// </summary>
	object ICloneable.Clone()
	{
		return Clone();
	}
	[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
	protected virtual object Clone()
	{
		return new CogCaliperScorers(this);
	}

#region Changed event
	/// <exclude />
	public virtual event CogChangedEventHandler Changed
	{
		// Synchronized instance accessors lock on this, the same object SyncRoot returns. A caller
		// holding SyncRoot therefore blocks other threads from subscribing or unsubscribing until
		// it releases the lock.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			changedEventMulticaster = (CogChangedEventHandler)Delegate.Combine(changedEventMulticaster, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			changedEventMulticaster = (CogChangedEventHandler)Delegate.Remove(changedEventMulticaster, value);
		}
	}
	/// <summary>
	/// Static and synchronized, so it locks on the type. The flag collection is built on the first
	/// call and then shared by every instance.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private static StateFlagsCollection getStateFlags()
	{
                if (_stateFlags == null)
			_stateFlags = new StateFlagsCollection(typeof(CogCaliperScorers));
		return _stateFlags;
	}
	StateFlagsCollection ICogChangedEvent.StateFlags
	{
		get { return getStateFlags(); }
	}
	private static StateFlagsCollection _stateFlags = null;
        /// <exclude />
	protected virtual void raise_Changed(
		object sender, CogChangedEventArgs e
	)
	{
		if (changedEventMulticaster != null)
			changedEventMulticaster(sender, e);
	}
	private CogChangedEventHandler changedEventMulticaster;
#endregion

#region ICollection implementation

	/// <summary>
	/// Gets a value indicating whether access to this collection 
	/// is synchronized (thread-safe).
	/// </summary>
	/// <returns>
	/// true if access to this collection is synchronized (thread-safe); 
	/// otherwise, false.
	/// </returns>
	[CogDocSummary("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
	public virtual bool IsSynchronized
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			// The collection does no locking of its own. Callers that share it across threads must
			// lock SyncRoot themselves.
			return false;
		}
	}

	/// <summary>
	/// Gets an object that can be used to synchronize access 
	/// to this collection.
	/// </summary>
	/// <returns>An object used to synchronize access 
	/// to this collection.  In this instance, it returns 
	/// this object.</returns>
	[CogDocSummary("Gets an object that can be used to synchronize access to this collection.")]
	public virtual object SyncRoot
	{
		get
		{
			return this;
		}
	}

	//@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="M:System.Collections.ICollection.CopyTo(System.Array,System.Int32)"]/*' />
	//@desc:<include file='Cognex.xml' path='doc/members/member[@name="M:System.Collections.ICollection.CopyTo(System.Array,System.Int32)"]/*' />
	[CogDocSummary("Copies the contents of this collection to an array.")]
	[CogDocParam("array", @"The array into which to copy.")]
	[CogDocParam("index", @"The index from which to start copying.")]
	public virtual void CopyTo(
		Array                    array //@cpar Array
		, int                    index //@cpar Index
		)
	{
		// Argument checks come first, so a bad call throws before any slot of the array is
		// written.
		if (array == null)
			throw new ArgumentNullException();
		if (index < 0)
			throw new ArgumentOutOfRangeException();
		// Count is read once, and only indexes 0 to count - 1 are copied.
		int i, count = Count;
		// Only arrays of at most one dimension with room for every item are accepted; anything
		// else throws ArgumentException with nothing copied. Example: for an array of length 5 and
		// index 2, three items fill slots 2 to 4, while four items throw. An empty collection
		// copies nothing and succeeds for any index up to the array's length.
		if (array.Rank <= 1 && index + count <= array.GetLength(0)) {
			// If the array's element type cannot hold an item, SetValue throws partway through,
			// and the slots written before that keep their new values.
			for (i = 0;i<count;++i)
				array.SetValue(_getObjectItem(i), i + index);
		}
		else
			throw new ArgumentException();
	}
	/// <summary>
	/// Goes through the collection's indexer, so CopyTo fills an untyped Array with the same
	/// objects this[index] returns.
	/// </summary>
	private object _getObjectItem(int index)
{
return this[index];
}

#endregion ICollection implementation

#region Collection event implementation

#region Clearing
	/// <summary>
	/// Occurs before this collection is cleared.
	/// </summary>
	[CogDocSummary("Occurs before this collection is cleared.")]
	public virtual event EventHandler                        Clearing
	{
		// Like Changed, these accessors lock on this, the object SyncRoot returns.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
	            collectionClearingEventMulticaster = (EventHandler)Delegate.Combine(
				collectionClearingEventMulticaster, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
	            collectionClearingEventMulticaster = (EventHandler)Delegate.Remove(
				collectionClearingEventMulticaster, value);
		}
	}
	/// <summary>
	/// Raises the Clearing event.
	/// </summary>
	/// <param name="sender">The object that called this method.</param>
	/// <param name="e">An empty <see cref="EventArgs"/> class.</param>
	protected virtual void raise_Clearing(object sender, EventArgs e)
	{
		if (collectionClearingEventMulticaster != null)
			collectionClearingEventMulticaster(sender, e);
	}
	private EventHandler collectionClearingEventMulticaster;
#endregion

#region Cleared
	/// <summary>
	/// Occurs after this collection is cleared.
	/// </summary>
	[CogDocSummary("Occurs after this collection is cleared.")]
	public virtual event EventHandler                        Cleared
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
	            collectionClearedEventMulticaster = (EventHandler)Delegate.Combine(
				collectionClearedEventMulticaster, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
	            collectionClearedEventMulticaster = (EventHandler)Delegate.Remove(
				collectionClearedEventMulticaster, value);
		}
	}
	/// <summary>
	/// Raises the Cleared event.
	/// </summary>
	/// <param name="sender">The object that called this method.</param>
	/// <param name="e">An empty <see cref="EventArgs"/> class.</param>
	protected virtual void raise_Cleared(object sender, EventArgs e)
	{
		if (collectionClearedEventMulticaster != null)
			collectionClearedEventMulticaster(sender, e);
	}
	private EventHandler collectionClearedEventMulticaster;
#endregion

#region InsertingItem
	/// <summary>
	/// Occurs before an item is inserted into this collection.
	/// </summary>
	[CogDocSummary("Occurs before an item is inserted into this collection.")]
	public virtual event CogCollectionInsertEventHandler     InsertingItem
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
	            collectionInsertingItemEventMulticaster = (CogCollectionInsertEventHandler)Delegate.Combine(
				collectionInsertingItemEventMulticaster, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
	            collectionInsertingItemEventMulticaster = (CogCollectionInsertEventHandler)Delegate.Remove(
				collectionInsertingItemEventMulticaster, value);
		}
	}
	/// <summary>
	/// Raises the InsertingItem event.
	/// </summary>
	/// <param name="sender">The object that called this method.</param>
	/// <param name="e">A <see cref="CogCollectionInsertEventArgs"/> class.</param>
	protected virtual void raise_InsertingItem(object sender, CogCollectionInsertEventArgs e)
	{
		if (collectionInsertingItemEventMulticaster != null)
			collectionInsertingItemEventMulticaster(sender, e);
	}
	private CogCollectionInsertEventHandler collectionInsertingItemEventMulticaster;
#endregion

#region InsertedItem
	/// <summary>
	/// Occurs after an item is inserted into this collection.
	/// </summary>
	[CogDocSummary("Occurs after an item is inserted into this collection.")]
	public virtual event CogCollectionInsertEventHandler     InsertedItem
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
	            collectionInsertedItemEventMulticaster = (CogCollectionInsertEventHandler)Delegate.Combine(
				collectionInsertedItemEventMulticaster, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
	            collectionInsertedItemEventMulticaster = (CogCollectionInsertEventHandler)Delegate.Remove(
				collectionInsertedItemEventMulticaster, value);
		}
	}
	/// <summary>
	/// Raises the InsertedItem event.
	/// </summary>
	/// <param name="sender">The object that called this method.</param>
	/// <param name="e">A <see cref="CogCollectionInsertEventArgs"/> class.</param>
	protected virtual void raise_InsertedItem(object sender, CogCollectionInsertEventArgs e)
	{
		if (collectionInsertedItemEventMulticaster != null)
			collectionInsertedItemEventMulticaster(sender, e);
	}
	private CogCollectionInsertEventHandler collectionInsertedItemEventMulticaster;
#endregion

#region RemovingItem
	/// <summary>
	/// Occurs before an item is removed from this collection.
	/// </summary>
	[CogDocSummary("Occurs before an item is removed from this collection.")]
	public virtual event CogCollectionRemoveEventHandler     RemovingItem
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
	            collectionRemovingItemEventMulticaster = (CogCollectionRemoveEventHandler)Delegate.Combine(
				collectionRemovingItemEventMulticaster, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
	            collectionRemovingItemEventMulticaster = (CogCollectionRemoveEventHandler)Delegate.Remove(
				collectionRemovingItemEventMulticaster, value);
		}
	}
	/// <summary>
	/// Raises the RemovingItem event.
	/// </summary>
	/// <param name="sender">The object that called this method.</param>
	/// <param name="e">A <see cref="CogCollectionRemoveEventArgs"/> class.</param>
	protected virtual void raise_RemovingItem(object sender, CogCollectionRemoveEventArgs e)
	{
		if (collectionRemovingItemEventMulticaster != null)
			collectionRemovingItemEventMulticaster(sender, e);
	}
	private CogCollectionRemoveEventHandler collectionRemovingItemEventMulticaster;
#endregion

#region RemovedItem
	/// <summary>
	/// Occurs after an item is removed from this collection.
	/// </summary>
	[CogDocSummary("Occurs after an item is removed from this collection.")]
	public virtual event CogCollectionRemoveEventHandler     RemovedItem
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
	            collectionRemovedItemEventMulticaster = (CogCollectionRemoveEventHandler)Delegate.Combine(
				collectionRemovedItemEventMulticaster, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
	            collectionRemovedItemEventMulticaster = (CogCollectionRemoveEventHandler)Delegate.Remove(
				collectionRemovedItemEventMulticaster, value);
		}
	}
	/// <summary>
	/// Raises the RemovedItem event.
	/// </summary>
	/// <param name="sender">The object that called this method.</param>
	/// <param name="e">A <see cref="CogCollectionRemoveEventArgs"/> class.</param>
	protected virtual void raise_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
	{
		if (collectionRemovedItemEventMulticaster != null)
			collectionRemovedItemEventMulticaster(sender, e);
	}
	private CogCollectionRemoveEventHandler collectionRemovedItemEventMulticaster;
#endregion

#region ReplacingItem
	/// <summary>
	/// Occurs before an item is replaced in this collection.
	/// </summary>
	[CogDocSummary("Occurs before an item is replaced in this collection.")]
	public virtual event CogCollectionReplaceEventHandler    ReplacingItem
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
	            collectionReplacingItemEventMulticaster = (CogCollectionReplaceEventHandler)Delegate.Combine(
				collectionReplacingItemEventMulticaster, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
	            collectionReplacingItemEventMulticaster = (CogCollectionReplaceEventHandler)Delegate.Remove(
				collectionReplacingItemEventMulticaster, value);
		}
	}
	/// <summary>
	/// Raises the ReplacingItem event.
	/// </summary>
	/// <param name="sender">The object that called this method.</param>
	/// <param name="e">A <see cref="CogCollectionReplaceEventArgs"/> class.</param>
	protected virtual void raise_ReplacingItem(object sender, CogCollectionReplaceEventArgs e)
	{
		if (collectionReplacingItemEventMulticaster != null)
			collectionReplacingItemEventMulticaster(sender, e);
	}
	private CogCollectionReplaceEventHandler collectionReplacingItemEventMulticaster;
#endregion

#region ReplacedItem
	/// <summary>
	/// Occurs after an item is replaced in this collection.
	/// </summary>
	[CogDocSummary("Occurs after an item is replaced in this collection.")]
	public virtual event CogCollectionReplaceEventHandler    ReplacedItem
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
	            collectionReplacedItemEventMulticaster = (CogCollectionReplaceEventHandler)Delegate.Combine(
				collectionReplacedItemEventMulticaster, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
	            collectionReplacedItemEventMulticaster = (CogCollectionReplaceEventHandler)Delegate.Remove(
				collectionReplacedItemEventMulticaster, value);
		}
	}
	/// <summary>
	/// Raises the ReplacedItem event.
	/// </summary>
	/// <param name="sender">The object that called this method.</param>
	/// <param name="e">A <see cref="CogCollectionReplaceEventArgs"/> class.</param>
	protected virtual void raise_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
	{
		if (collectionReplacedItemEventMulticaster != null)
			collectionReplacedItemEventMulticaster(sender, e);
	}
	private CogCollectionReplaceEventHandler collectionReplacedItemEventMulticaster;
#endregion

#region MovingItem
	/// <summary>
	/// Occurs before an item is moved to a new index.
	/// </summary>
	[CogDocSummary("Occurs before an item is moved to a new index.")]
	public virtual event CogCollectionMoveEventHandler       MovingItem
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
	            collectionMovingItemEventMulticaster = (CogCollectionMoveEventHandler)Delegate.Combine(
				collectionMovingItemEventMulticaster, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
	            collectionMovingItemEventMulticaster = (CogCollectionMoveEventHandler)Delegate.Remove(
				collectionMovingItemEventMulticaster, value);
		}
	}
	/// <summary>
	/// Raises the MovingItem event.
	/// </summary>
	/// <param name="sender">The object that called this method.</param>
	/// <param name="e">A <see cref="CogCollectionMoveEventArgs"/> class.</param>
	protected virtual void raise_MovingItem(object sender, CogCollectionMoveEventArgs e)
	{
		if (collectionMovingItemEventMulticaster != null)
			collectionMovingItemEventMulticaster(sender, e);
	}
	private CogCollectionMoveEventHandler collectionMovingItemEventMulticaster;
#endregion

#region MovedItem
	/// <summary>
	/// Occurs after an item is moved to a new index.
	/// </summary>
	[CogDocSummary("Occurs after an item is moved to a new index.")]
	public virtual event CogCollectionMoveEventHandler       MovedItem
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
	            collectionMovedItemEventMulticaster = (CogCollectionMoveEventHandler)Delegate.Combine(
				collectionMovedItemEventMulticaster, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
	            collectionMovedItemEventMulticaster = (CogCollectionMoveEventHandler)Delegate.Remove(
				collectionMovedItemEventMulticaster, value);
		}
	}
	/// <summary>
	/// Raises the MovedItem event.
	/// </summary>
	/// <param name="sender">The object that called this method.</param>
	/// <param name="e">A <see cref="CogCollectionMoveEventArgs"/> class.</param>
	protected virtual void raise_MovedItem(object sender, CogCollectionMoveEventArgs e)
	{
		if (collectionMovedItemEventMulticaster != null)
			collectionMovedItemEventMulticaster(sender, e);
	}
	private CogCollectionMoveEventHandler collectionMovedItemEventMulticaster;
#endregion

#endregion

	/// <exclude />
	[HandleProcessCorruptedStateExceptions]
        protected new virtual void Dispose(
        	[MarshalAs(UnmanagedType.U1)]bool disposing  //@cdesc:true to release both managed and unmanaged resources; false to release only unmanaged resources.
	)
	{
		// Either way only the native object is released; the base class has no cleanup of its own.
		if (disposing)
		{
			COMDispose();
		}
		else
		{
			COMFinalize();
		}
	}
	/// <inheritdoc />
	public sealed override void Dispose()
	{
		Dispose(true);
		// Runs only after Dispose(true) returns. If the release throws, the finalizer stays
		// registered and can still clean up later.
		GC.SuppressFinalize(this);
	}
	/// <exclude />
	[CogDocNone]
	protected class CreatorClass : ICogComanagedCreator
	{
		/// <summary>
		/// Wraps an existing native object in a new managed instance and returns a GCHandle to it.
		/// The handle keeps the wrapper alive until whoever receives it frees the handle.
		/// </summary>
		public virtual IntPtr CreateInstance(IntPtr impl)
		{
			CogCaliperScorers ret = new CogCaliperScorers(impl);
			return (IntPtr)GCHandle.Alloc(ret);
		}
	}
}
#endregion Class
}
