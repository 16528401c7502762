#pragma warning disable 1591
namespace Cognex.VisionPro
{
#region CogOutputLine
/// <summary>
/// Virtual (non-creatable) class for a discrete output line.
/// </summary>
/// <remarks>
/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogOutputLine"]/CONTENT' />
/// </remarks>
public unsafe partial class CogOutputLine : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, ICogChangedEvent
{
	/// <exclude
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
	/// <summary>
	/// The native pointer is process-local and is excluded from serialization.
	/// </summary>
	[System.NonSerializedAttribute]
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected global::ICogOutputLine_Disp* __com;
	/// <exclude
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected bool __disposed;
	/// <exclude
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	internal virtual global::ICogOutputLine_Disp* _com()
	{
		// This throws once disposed, so no new native output line is created after Dispose.
		if (__disposed)
			throw new System.ObjectDisposedException("CogOutputLine");
		if (__com == null)
		{
			// Lazy creation only happens here, and attachCom must store the pointer in __com for
			// the return below.
			attachCom((global::ICogOutputLine_Disp*)__factory.CreateInstance());
		}
		return __com;
	}
		/// <exclude
		[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
	public CogOutputLine()
	{
	}
		/// <summary>
		/// Constructs a new instance of this class using com pointer.
		/// </summary>
	public CogOutputLine(System.IntPtr impl)
	{
		SetImpl(impl);
	}
	/// <exclude
	System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
	{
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
	/// A type-level lock ensures that concurrent first callers share one flag collection for all
	/// CogOutputLine instances.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	private static StateFlagsCollection getStateFlags()
	{
		if (_stateFlags == null)
			_stateFlags = new StateFlagsCollection(typeof(CogOutputLine));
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
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.
	/// </summary>
	public const long SfEnabled = 0x1;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by Value may have changed.
	/// </summary>
	public const long SfValue = 0x2;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by PulseMode may have changed.
	/// </summary>
	public const long SfPulseMode = 0x4;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by PulseDuration may have changed.
	/// </summary>
	public const long SfPulseDuration = 0x8;
	/// <summary>
	/// This has the same value as SfEnabled, the lowest flag bit.
	/// </summary>
	private const long Sf0 = 0x1;
	static long forceInit;
	private CogChangedEventHandler ChangedListeners;
		/// <summary>
		/// Occurs when one or more parts of the object's state may have changed.
		/// </summary>
	public virtual event CogChangedEventHandler Changed
	{
		// Subscribe and unsubscribe lock on this, so concurrent changes to the Changed handler
		// chain stay consistent.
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
		// The local copy keeps a concurrent unsubscribe from nulling the handler between the check
		// and the call.
		CogChangedEventHandler handler = ChangedListeners;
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
		// Both paths release the native object through internalDispose.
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
		// Finalization is suppressed so the native object is not released twice.
		System.GC.SuppressFinalize(this);
	}
	/// <summary>Interface to object that creates instances of CogOutputLine</summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
	{
		/// <exclude></exclude>
		public virtual System.IntPtr CreateInstance(System.IntPtr impl)
		{
			// The result is a GCHandle to the wrapper, not the native pointer. The wrapper stays
			// alive until the handle is freed.
			return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogOutputLine(impl));
		}
	}
}
#endregion CogOutputLine
}
#pragma warning restore 1591
