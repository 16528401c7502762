#pragma warning disable 1591
namespace Cognex.VisionPro
{
#region CogMaskGraphic
/// <summary>
/// Class that represents a mask graphic.
/// </summary>
/// <remarks>
/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogMaskGraphic"]/CONTENT' />
/// </remarks>
[System.Serializable()]
public unsafe partial class CogMaskGraphic : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, System.ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, ICogChangedEvent, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild
{
	/// <exclude
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
	/// <summary>
	/// The native pointer means nothing outside this process, so it is never serialized. The native
	/// object's state travels through GetObjectData and the serialization constructor instead.
	/// </summary>
	[System.NonSerializedAttribute]
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected global::ICogMaskGraphic_Disp* __com;
	/// <exclude
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected bool __disposed;
	/// <exclude
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	internal virtual global::ICogMaskGraphic_Disp* _com()
	{
		// The disposed check comes before the lazy creation, so a disposed wrapper throws rather
		// than quietly creating a new native object.
		if (__disposed)
			throw new System.ObjectDisposedException("CogMaskGraphic");
		if (__com == null)
		{
			// The first access creates the native object from the shared factory. The pointer is
			// then read back from __com, so attachCom must leave it there.
			attachCom((global::ICogMaskGraphic_Disp*)__factory.CreateInstance());
		}
		return __com;
	}
		/// <exclude
		[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
	/// <summary>
	/// Deserialization calls _com(), which creates a fresh native object. The native side then
	/// fills that object from info.
	/// </summary>
	private CogMaskGraphic(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		global::Module1.CogMaskGraphic_accSetObjectData((global::IUnknown*)_com(), info, context);
		// This keeps the wrapper reachable until the native call returns, so finalization cannot
		// release the native object during the call.
		System.GC.KeepAlive(this);
	}
		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
	public CogMaskGraphic()
	{
	}
		/// <summary>
		/// Constructs a new instance of this class using com pointer.
		/// </summary>
	public CogMaskGraphic(System.IntPtr impl)
	{
		SetImpl(impl);
	}
	/// <exclude
	System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
	{
		// This returns the raw native pointer. If no native object exists yet, it creates one
		// first.
		System.IntPtr ret = new System.IntPtr(_com());
		return ret;
	}
		/// <summary>
		/// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
		/// </summary>
	private void privateDispose()
	{
		internalDispose();
	}
	/// <summary>
	/// The explicit interface method forwards to the protected virtual method, so derived classes
	/// can extend serialization by overriding it.
	/// </summary>
	void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		GetObjectData(info, context);
	}
	/// <exclude
	protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		global::Module1.CogMaskGraphic_accGetObjectData((global::IUnknown*)_com(), info, context);
		// HasChanged is cleared only when saving for persistence. Other contexts, such as cloning
		// or remoting, leave the change flag as it was.
		if ((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) != 0)
			((Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;
		// This keeps the wrapper alive until the native serialization call has finished.
		System.GC.KeepAlive(this);
	}
	/// <exclude>
	object System.ICloneable.Clone()
	{
		return this.Clone();
	}
		/// <summary>
		/// Returns a deep copy of this class instance.  Derived classes that implement <c>Clone</c> should override this method; other clients who wish to clone this instance should call <see cref="System.ICloneable.Clone"/>.
		/// See also CogSerializer.DeepCopyObject.
		/// </summary>
	protected virtual object Clone()
	{
		// Cloning goes through a constructor that takes the source instance, so derived classes
		// that need their own copy logic must override Clone.
		return new CogMaskGraphic(this);
	}
	/// <summary>
	/// Synchronized on a static method locks on the type. Concurrent first calls therefore build
	/// only one collection, and all instances share it.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	private static StateFlagsCollection getStateFlags()
	{
		if (_stateFlags == null)
			_stateFlags = new StateFlagsCollection(typeof(CogMaskGraphic));
		return _stateFlags;
	}
	StateFlagsCollection ICogChangedEvent.StateFlags
	{
		get
		{
			return getStateFlags();
		}
	}
	private static StateFlagsCollection _stateFlags;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName may have changed.
	/// </summary>
	public const long SfSelectedSpaceName = 0x1;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by Visible may have changed.
	/// </summary>
	public const long SfVisible = 0x2;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by Color may have changed.
	/// </summary>
	public const long SfColor = 0x4;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by LineStyle may have changed.
	/// </summary>
	public const long SfLineStyle = 0x8;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by LineWidthInScreenPixels may have changed.
	/// </summary>
	public const long SfLineWidthInScreenPixels = 0x10;
	/// <summary>
	/// This has the same value as SfGraphicDOFEnable, bit 32. That is the first bit above the flags
	/// 0x1 to 0x20000 declared earlier.
	/// </summary>
	private const long Sf0 = 0x100000000;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by Interactive may have changed.
	/// </summary>
	public const long SfInteractive = 0x20;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by TipText may have changed.
	/// </summary>
	public const long SfTipText = 0x40;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by Selected may have changed.
	/// </summary>
	public const long SfSelected = 0x80;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedColor may have changed.
	/// </summary>
	public const long SfSelectedColor = 0x100;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineStyle may have changed.
	/// </summary>
	public const long SfSelectedLineStyle = 0x200;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineWidthInScreenPixels may have changed.
	/// </summary>
	public const long SfSelectedLineWidthInScreenPixels = 0x400;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by DragColor may have changed.
	/// </summary>
	public const long SfDragColor = 0x800;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineStyle may have changed.
	/// </summary>
	public const long SfDragLineStyle = 0x1000;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineWidthInScreenPixels may have changed.
	/// </summary>
	public const long SfDragLineWidthInScreenPixels = 0x2000;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by MouseCursor may have changed.
	/// </summary>
	public const long SfMouseCursor = 0x4000;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnableBase may have changed.
	/// </summary>
	public const long SfGraphicDOFEnableBase = 0x8000;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by Parent may have changed.
	/// </summary>
	public const long SfParent = 0x10000;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by Children may have changed.
	/// </summary>
	public const long SfChildren = 0x20000;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnable may have changed.
	/// </summary>
	public const long SfGraphicDOFEnable = 0x100000000;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by Image may have changed.
	/// </summary>
	public const long SfImage = 0x200000000;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by OffsetX may have changed.
	/// </summary>
	public const long SfOffsetX = 0x400000000;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by OffsetY may have changed.
	/// </summary>
	public const long SfOffsetY = 0x800000000;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by GetColorMap may have changed.
	/// </summary>
	public const long SfGetColorMap = 0x1000000000;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by GetTransparencyMap may have changed.
	/// </summary>
	public const long SfGetTransparencyMap = 0x2000000000;
	static long forceInit;
	private CogChangedEventHandler ChangedListeners;
		/// <summary>
		/// Occurs when one or more parts of the object's state may have changed.
		/// </summary>
	public virtual event CogChangedEventHandler Changed
	{
		// Synchronized on an instance accessor locks on this. Concurrent subscribe and unsubscribe
		// calls therefore cannot lose each other's updates to the delegate chain.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add
		{
			ChangedListeners = (CogChangedEventHandler)System.Delegate.Combine(ChangedListeners, value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove
		{
			ChangedListeners = (CogChangedEventHandler)System.Delegate.Remove(ChangedListeners, value);
		}
	}
	[System.Runtime.CompilerServices.SpecialName]
	protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
	{
		// The field is copied to a local first, so an unsubscribe on another thread between the
		// null check and the call cannot cause a null invocation.
		CogChangedEventHandler handler = ChangedListeners;
		if (handler != null)
		{
			handler(value0, value1);
		}
	}
	private CogDraggingEventHandler DraggingListeners;
		/// <summary>
		/// Occurs when an interactive graphic is being dragged.
		/// </summary>
	public virtual event CogDraggingEventHandler Dragging
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add
		{
			DraggingListeners = (CogDraggingEventHandler)System.Delegate.Combine(DraggingListeners, value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove
		{
			DraggingListeners = (CogDraggingEventHandler)System.Delegate.Remove(DraggingListeners, value);
		}
	}
	[System.Runtime.CompilerServices.SpecialName]
	protected virtual void raise_Dragging(object value0, CogDraggingEventArgs value1)
	{
		// This uses the same local copy as raise_Changed, so a handler removed during the call
		// does not fault the raise.
		CogDraggingEventHandler handler = DraggingListeners;
		if (handler != null)
		{
			handler(value0, value1);
		}
	}
	private CogDraggingStoppedEventHandler DraggingStoppedListeners;
		/// <summary>
		/// Occurs after the drag operation of an interactive graphic is complete.
		/// </summary>
	public virtual event CogDraggingStoppedEventHandler DraggingStopped
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add
		{
			DraggingStoppedListeners = (CogDraggingStoppedEventHandler)System.Delegate.Combine(DraggingStoppedListeners, value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove
		{
			DraggingStoppedListeners = (CogDraggingStoppedEventHandler)System.Delegate.Remove(DraggingStoppedListeners, value);
		}
	}
	[System.Runtime.CompilerServices.SpecialName]
	protected virtual void raise_DraggingStopped(object value0, CogDraggingEventArgs value1)
	{
		CogDraggingStoppedEventHandler handler = DraggingStoppedListeners;
		if (handler != null)
		{
			handler(value0, value1);
		}
	}
	/// <param name="A_0"></param>
	/// <exclude></exclude>
	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
	protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
	{
		// Both paths end in internalDispose. The disposing path reaches it through privateDispose.
		if (A_0)
		{
			privateDispose();
			return;
		}
		internalDispose();
	}
	/// <exclude>
	public override sealed void Dispose()
	{
		Dispose(true);
		// Finalization is suppressed after disposal, so the finalizer does not release the native
		// object a second time.
		System.GC.SuppressFinalize(this);
	}
	/// <summary>Interface to object that creates instances of CogMaskGraphic</summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
	{
		/// <exclude></exclude>
		public virtual System.IntPtr CreateInstance(System.IntPtr impl)
		{
			// The returned value is a GCHandle to the new wrapper, not the native pointer. The
			// handle keeps the wrapper alive until its holder frees it.
			return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogMaskGraphic(impl));
		}
	}
}
#endregion CogMaskGraphic
}
#pragma warning restore 1591
