using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Serialization;
using System.Threading;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro.OC
{
    /// <include file='CognexOC.merged.xml' path='//interface[@name="ICogOCFontModels"]/CONTENT' />
    /// <summary>
/// A collection of optical character font models.
/// </summary>
[Serializable()]
public partial class CogOCFontModels : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal , IDisposable , ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent, System.Collections.ICollection, ICogCollectionEvents
{
	[CogDocNone()]
	protected static ccComFactory __factory;

	[NonSerialized()]
	[CogDocNone()]
	protected unsafe global::ICogOCFontModels_Disp *__com;

	[CogDocNone()]
	protected bool __disposed;

	[CogDocNone()]
	internal virtual unsafe global::ICogOCFontModels_Disp *_com()
	{
		// Every access to the native object passes through this check, so any member that uses
		// _com() throws ObjectDisposedException once the wrapper is disposed, rather than touching
		// a released native pointer.
		if (__disposed)
		{
		    throw (new ObjectDisposedException("CogOCFontModels"));
		}
		// The native object is created lazily on first use, so an instance built with the
		// parameterless constructor holds no native object until a member needs one.
		if (__com == null)
		{
		    attachCom((global::ICogOCFontModels_Disp *)__factory.CreateInstance());
		}
		return __com;
	}

	private unsafe CogOCFontModels(SerializationInfo info, StreamingContext context)
	{
	    // The deserializing constructor first forces creation of an empty native object through
	    // _com() and then fills it from the serialization data.
	    global::Module1.je((global::IUnknown *)_com(), info, context);
	    // Keeps this wrapper reachable until the native call returns, so the finalizer cannot
	    // release the native object while it is still in use.
	    GC.KeepAlive(this);
	}

	/// <summary>
	/// Constructs a new instance of this class.
	/// </summary>
	public CogOCFontModels()
	{
	}

	/// <summary>
	/// Constructs a new instance of this class using com pointer.
	/// </summary>
	public CogOCFontModels(global::System.IntPtr impl)
	{
	    SetImpl(impl);
	}

	[CogDocNone()]
	unsafe global::System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
	{
		global::System.IntPtr t = new System.IntPtr((void *)_com());
		return t;
	}

	/// <summary>
	/// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
	/// </summary>
	private void DisposeManaged()
	{
        ReleaseUnmanaged();
	}

	[CogDocNone()]
	protected static ICogComanagedCreator Creator;

	void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
	{
		GetObjectData(info, context);
	}

	protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
	{
	    global::Module1.jd((global::IUnknown *)_com(), info, context);
	    // Only a persistence save clears HasChanged, since the saved data then matches the object;
	    // other contexts, such as a deep copy through serialization, leave the flag unchanged.
	    if ((context.State & StreamingContextStates.Persistence) != 0)
	    {
	        ((Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;
	    }
	    GC.KeepAlive(this);
	}

	object ICloneable.Clone()
	{
		return Clone();
	}

	/// <summary>
	/// Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject
	/// </summary>
	protected virtual object Clone()
	{
		// Copying is delegated to a constructor that takes an instance of this class; derived
		// classes that add state must override Clone so the copy keeps their own type.
		return new CogOCFontModels(this);
	}

	private static StateFlagsCollection _stateFlags;

	/// <summary>
	/// Synchronized on the type, so concurrent first callers share one StateFlagsCollection instead
	/// of each building its own.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
    private static StateFlagsCollection getStateFlags()
    {
        if (_stateFlags == null)
        {
            _stateFlags = new StateFlagsCollection(typeof(CogOCFontModels));
        }
        return _stateFlags;
    }
    
    StateFlagsCollection ICogChangedEvent.StateFlags
    {
        get
        {
            return getStateFlags();
        }
    } 

	private CogChangedEventHandler _changed;
	private EventHandler _clearing;
	private EventHandler _cleared;
	private CogCollectionInsertEventHandler _insertingItem;
	private CogCollectionInsertEventHandler _insertedItem;
	private CogCollectionRemoveEventHandler _removingItem;
	private CogCollectionRemoveEventHandler _removedItem;
	private CogCollectionReplaceEventHandler _replacingItem;
	private CogCollectionReplaceEventHandler _replacedItem;
	private CogCollectionMoveEventHandler _movingItem;
	private CogCollectionMoveEventHandler _movedItem;

	/// <summary>
	/// Gets a value indicating whether access to this collection is synchronized (thread-safe).
	/// </summary>
	public virtual bool IsSynchronized
	{
		get
		{
		    // This collection does no locking of its own; callers that share it across threads
		    // must lock SyncRoot themselves.
		    return false;
		}

	}

	/// <summary>
	/// Gets an object that can be used to synchronize access to this collection.
	/// </summary>
	public virtual object SyncRoot
	{
		get
		{
		    // The lock object is the collection itself, so locking SyncRoot is the same as locking
		    // this instance.
		    return this;
		}

	}

	/// <param name="index">The index from which to start copying.</param>
	/// <param name="array">The array into which to copy.</param>
	/// <summary>
	/// Copies the contents of this collection to an array.
	/// </summary>
	public virtual void CopyTo(Array array, int index)
	{
	    if (array == null)
	    {
	        throw new ArgumentNullException();
	    }
	    if (index < 0)
	    {
	        throw new ArgumentOutOfRangeException();
	    }
	    int i;
	    int count = this.Count;
	    // The bounds test uses only the first dimension and allows an exact fit: with Count 3 and
	    // index 2 the array needs at least 5 elements. Arrays of rank greater than one are always
	    // rejected, and an empty collection still passes through the same test, so an index past
	    // the end of the array throws even when nothing would be copied.
	    if (array.Rank <= 1 && count + index <= array.GetLength(0))
	    {
	        i = 0;
	        if (0 < count)
	        {
	            do
	            {
	                // Each element goes through the indexer, so the array receives the same
	                // objects the collection returns for that index, and SetValue throws if the
	                // array's element type cannot hold them.
	                array.SetValue(_getObjectItem(i), i + index);
	                i = i + 1;
	            } while (i < count);
	        }
	    }
	    else
	    {
	        throw new ArgumentException();
	    }
	}

	public virtual event CogChangedEventHandler Changed
	{
		// Synchronized accessors make the read-combine-write of the delegate field atomic, so
		// concurrent subscribers are not lost. The same applies to every event accessor below.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
		    _changed = (CogChangedEventHandler)global::System.Delegate.Combine(_changed, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
		    _changed = (CogChangedEventHandler)global::System.Delegate.Remove(_changed, value);
		}

	}

	[SpecialName]
	protected virtual void raise_Changed(object sender, CogChangedEventArgs e)
	{
		// The handler is copied to a local first, so an unsubscribe on another thread between the
		// null check and the call cannot cause a NullReferenceException. Every raise_ method here
		// follows this pattern.
		CogChangedEventHandler handler = _changed;
		if (handler != null)
		{
		    handler(sender, e);
		}
	}

	/// <summary>
	/// Occurs before this collection is cleared.
	/// </summary>
	public virtual event EventHandler Clearing
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
		    _clearing = (global::System.EventHandler)global::System.Delegate.Combine(_clearing, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
		    _clearing = (global::System.EventHandler)global::System.Delegate.Remove(_clearing, value);
		}

	}

	[SpecialName]
	protected virtual void raise_Clearing(object sender, EventArgs e)
	{
		EventHandler handler = _clearing;
		if (handler != null)
		{
		    handler(sender, e);
		}
	}

	/// <summary>
	/// Occurs after this collection is cleared.
	/// </summary>
	public virtual event EventHandler Cleared
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
		    _cleared = (global::System.EventHandler)global::System.Delegate.Combine(_cleared, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
		    _cleared = (global::System.EventHandler)global::System.Delegate.Remove(_cleared, value);
		}

	}

	[SpecialName]
	protected virtual void raise_Cleared(object sender, EventArgs e)
	{
		EventHandler handler = _cleared;
		if (handler != null)
		{
		    handler(sender, e);
		}
	}

	/// <summary>
	/// Occurs before an item is inserted into this collection.
	/// </summary>
	public virtual event CogCollectionInsertEventHandler InsertingItem
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
		    _insertingItem = (CogCollectionInsertEventHandler)global::System.Delegate.Combine(_insertingItem, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
		    _insertingItem = (CogCollectionInsertEventHandler)global::System.Delegate.Remove(_insertingItem, value);
		}

	}

	[SpecialName]
	protected virtual void raise_InsertingItem(object sender, CogCollectionInsertEventArgs e)
	{
		CogCollectionInsertEventHandler handler = _insertingItem;
		if (handler != null)
		{
		    handler(sender, e);
		}
	}

	/// <summary>
	/// Occurs after an item is inserted into this collection.
	/// </summary>
	public virtual event CogCollectionInsertEventHandler InsertedItem
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
		    _insertedItem = (CogCollectionInsertEventHandler)global::System.Delegate.Combine(_insertedItem, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
		    _insertedItem = (CogCollectionInsertEventHandler)global::System.Delegate.Remove(_insertedItem, value);
		}

	}

	[SpecialName]
	protected virtual void raise_InsertedItem(object sender, CogCollectionInsertEventArgs e)
	{
		CogCollectionInsertEventHandler handler = _insertedItem;
		if (handler != null)
		{
		    handler(sender, e);
		}
	}

	/// <summary>
	/// Occurs before an item is removed from this collection.
	/// </summary>
	public virtual event CogCollectionRemoveEventHandler RemovingItem
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
		    _removingItem = (CogCollectionRemoveEventHandler)global::System.Delegate.Combine(_removingItem, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
		    _removingItem = (CogCollectionRemoveEventHandler)global::System.Delegate.Remove(_removingItem, value);
		}

	}

	[SpecialName]
	protected virtual void raise_RemovingItem(object sender, CogCollectionRemoveEventArgs e)
	{
		CogCollectionRemoveEventHandler handler = _removingItem;
		if (handler != null)
		{
		    handler(sender, e);
		}
	}

	/// <summary>
	/// Occurs after an item is removed from this collection.
	/// </summary>
	public virtual event CogCollectionRemoveEventHandler RemovedItem
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
		    _removedItem = (CogCollectionRemoveEventHandler)global::System.Delegate.Combine(_removedItem, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
		    _removedItem = (CogCollectionRemoveEventHandler)global::System.Delegate.Remove(_removedItem, value);
		}

	}

	[SpecialName]
	protected virtual void raise_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
	{
		CogCollectionRemoveEventHandler handler = _removedItem;
		if (handler != null)
		{
		    handler(sender, e);
		}
	}

	/// <summary>
	/// Occurs before an item is replaced in this collection.
	/// </summary>
	public virtual event CogCollectionReplaceEventHandler ReplacingItem
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
		    _replacingItem = (CogCollectionReplaceEventHandler)global::System.Delegate.Combine(_replacingItem, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
		    _replacingItem = (CogCollectionReplaceEventHandler)global::System.Delegate.Remove(_replacingItem, value);
		}

	}

	[SpecialName]
	protected virtual void raise_ReplacingItem(object sender, CogCollectionReplaceEventArgs e)
	{
		CogCollectionReplaceEventHandler handler = _replacingItem;
		if (handler != null)
		{
		    handler(sender, e);
		}
	}

	/// <summary>
	/// Occurs after an item is replaced in this collection.
	/// </summary>
	public virtual event CogCollectionReplaceEventHandler ReplacedItem
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
		    _replacedItem = (CogCollectionReplaceEventHandler)global::System.Delegate.Combine(_replacedItem, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
		    _replacedItem = (CogCollectionReplaceEventHandler)global::System.Delegate.Remove(_replacedItem, value);
		}

	}

	[SpecialName]
	protected virtual void raise_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
	{
		CogCollectionReplaceEventHandler handler = _replacedItem;
		if (handler != null)
		{
		    handler(sender, e);
		}
	}

	/// <summary>
	/// Occurs before an item is moved to a new index.
	/// </summary>
	public virtual event CogCollectionMoveEventHandler MovingItem
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
		    _movingItem = (CogCollectionMoveEventHandler)global::System.Delegate.Combine(_movingItem, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
		    _movingItem = (CogCollectionMoveEventHandler)global::System.Delegate.Remove(_movingItem, value);
		}

	}

	[SpecialName]
	protected virtual void raise_MovingItem(object sender, CogCollectionMoveEventArgs e)
	{
		CogCollectionMoveEventHandler handler = _movingItem;
		if (handler != null)
		{
		    handler(sender, e);
		}
	}

	/// <summary>
	/// Occurs after an item is moved to a new index.
	/// </summary>
	public virtual event CogCollectionMoveEventHandler MovedItem
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
		    _movedItem = (CogCollectionMoveEventHandler)global::System.Delegate.Combine(_movedItem, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
		    _movedItem = (CogCollectionMoveEventHandler)global::System.Delegate.Remove(_movedItem, value);
		}

	}

	[SpecialName]
	protected virtual void raise_MovedItem(object sender, CogCollectionMoveEventArgs e)
	{
		CogCollectionMoveEventHandler handler = _movedItem;
		if (handler != null)
		{
		    handler(sender, e);
		}
	}

	private object _getObjectItem(int index)
	{
	    return this[index];
	}

	static long forceInit;

	[HandleProcessCorruptedStateExceptions()]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
	{
		// When true the call comes from Dispose(), so managed cleanup is allowed; otherwise it
		// comes from finalization and only the native object is released.
		if (A_0)
		{
		    DisposeManaged();
		}
		else
		{
		    // The try/finally ensures the base finalizer still runs even if releasing the native
		    // object throws.
		    try
		    {
		        ReleaseUnmanaged();
		    }
		    finally
		    {
		        base.Finalize();
		    }
		}
	}

	public sealed override void Dispose()
	{
		Dispose(true);
		// After an explicit dispose the finalizer has nothing left to do, so it is suppressed.
		global::System.GC.SuppressFinalize(this);
	}

	[CogDocNone()]
	protected class CreatorClass : ICogComanagedCreator
	{
		public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
		{
			// The new wrapper is handed back as a GCHandle so that native code holds it alive;
			// whoever receives the pointer owns the handle and must free it.
			return (global::System.IntPtr) GCHandle.Alloc(new CogOCFontModels(impl));
		}

	}
}
/// <include file='CognexOC.merged.xml' path='//interface[@name="ICogOCFont"]/CONTENT' />
    /// <summary>
/// Default interface of this class provides access to an optical character font's properties, Compile method, Uncompile method, and the results of compiling the font.
/// </summary>
[Serializable()]
[CogDocRemarks("<include file='CognexOC.merged.xml' path='//interface[@name=\"ICogOCFont\"]/CONTENT' />")]
public partial class CogOCFont : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal , IDisposable , ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
{
	[CogDocNone()]
	protected static ccComFactory __factory;

	[NonSerialized()]
	[CogDocNone()]
	protected unsafe global::ICogOCFont_Disp *__com;

	[CogDocNone()]
	protected bool __disposed;

	[CogDocNone()]
	internal virtual unsafe global::ICogOCFont_Disp *_com()
	{
		// Same disposal guard as the collection: every member that reaches the native font through
		// _com() throws once the font is disposed.
		if (__disposed)
		{
		    throw (new ObjectDisposedException("CogOCFont"));
		}
		if (__com == null)
		{
		    attachCom((global::ICogOCFont_Disp *)__factory.CreateInstance());
		}
		return __com;
	}

	private unsafe CogOCFont(SerializationInfo info, StreamingContext context)
	{
	    // Forces creation of an empty native font, then loads the serialized state into it.
	    global::Module1.je((global::IUnknown *)_com(), info, context);
	    GC.KeepAlive(this);
	}

	/// <summary>
	/// Constructs a new instance of this class.
	/// </summary>
	public CogOCFont()
	{
	}

	/// <summary>
	/// Constructs a new instance of this class using com pointer.
	/// </summary>
	public CogOCFont(global::System.IntPtr impl)
	{
	    SetImpl(impl);
	}

	[CogDocNone()]
	unsafe global::System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
	{
		global::System.IntPtr t = new System.IntPtr((void *)_com());
		return t;
	}

	/// <summary>
	/// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
	/// </summary>
	private void DisposeManaged()
	{
        ReleaseUnmanaged();
	}

	[CogDocNone()]
	protected static ICogComanagedCreator Creator;

	void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
	{
		GetObjectData(info, context);
	}

	protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
	{
	    global::Module1.jd((global::IUnknown *)_com(), info, context);
	    // Only a persistence save resets HasChanged; a deep copy or other context leaves it set.
	    if ((context.State & StreamingContextStates.Persistence) != 0)
	    {
	        ((Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;
	    }
	    GC.KeepAlive(this);
	}

	object ICloneable.Clone()
	{
		return Clone();
	}

	/// <summary>
	/// Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject
	/// </summary>
	protected virtual object Clone()
	{
		return new CogOCFont(this);
	}

	private static StateFlagsCollection _stateFlags;

	[MethodImpl(MethodImplOptions.Synchronized)]
    private static StateFlagsCollection getStateFlags()
    {
        if (_stateFlags == null)
        {
            _stateFlags = new StateFlagsCollection(typeof(CogOCFont));
        }
        return _stateFlags;
    }
    
    StateFlagsCollection ICogChangedEvent.StateFlags
    {
        get
        {
            return getStateFlags();
        }
    } 

	private CogChangedEventHandler _changed;

	/// <summary>
	/// Occurs when one or more parts of the object's state may have changed.
	/// </summary>
	public virtual event CogChangedEventHandler Changed
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
		    _changed = (CogChangedEventHandler)global::System.Delegate.Combine(_changed, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
		    _changed = (CogChangedEventHandler)global::System.Delegate.Remove(_changed, value);
		}

	}

	[SpecialName]
	protected virtual void raise_Changed(object sender, CogChangedEventArgs e)
	{
		CogChangedEventHandler handler = _changed;
		if (handler != null)
		{
		    handler(sender, e);
		}
	}

	static long forceInit;

	/// <summary>
	/// The Sf constants are single bits of a long, so they can be ORed together in one Changed
	/// event; SfConfusable is 1L &lt;&lt; 7, which is 128.
	/// </summary>
	private const long Sf0 = 1L;

	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by Description may have changed.
	/// </summary>
	public const long SfDescription = (1L << 0);

	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by TimeoutEnabled may have changed.
	/// </summary>
	public const long SfTimeoutEnabled = (1L << 1);

	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by Timeout may have changed.
	/// </summary>
	public const long SfTimeout = (1L << 2);

	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by FontModels may have changed.
	/// </summary>
	public const long SfFontModels = (1L << 3);

	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by ConfusionThreshold may have changed.
	/// </summary>
	public const long SfConfusionThreshold = (1L << 4);

	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by Compiled may have changed.
	/// </summary>
	public const long SfCompiled = (1L << 5);

	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by Confusion may have changed.
	/// </summary>
	public const long SfConfusion = (1L << 6);

	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by Confusable may have changed.
	/// </summary>
	public const long SfConfusable = (1L << 7);

	[HandleProcessCorruptedStateExceptions()]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
	{
		// True means an explicit Dispose() call; false means finalization, where only the native
		// font is released.
		if (A_0)
		{
		    DisposeManaged();
		}
		else
		{
		    try
		    {
		        ReleaseUnmanaged();
		    }
		    finally
		    {
		        base.Finalize();
		    }
		}
	}

	public sealed override void Dispose()
	{
		Dispose(true);
		global::System.GC.SuppressFinalize(this);
	}

	[CogDocNone()]
	protected class CreatorClass : ICogComanagedCreator
	{
		public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
		{
			// Ownership of the returned GCHandle passes to the caller, which keeps the wrapper
			// alive until that handle is freed.
			return (global::System.IntPtr) GCHandle.Alloc(new CogOCFont(impl));
		}

	}
}

}
