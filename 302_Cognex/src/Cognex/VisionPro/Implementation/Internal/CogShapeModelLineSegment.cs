/*
 * Wraps a native COM object reached through the __com pointer and exposes it to managed callers as
 * a graphic shape that can be serialized, cloned, disposed and observed through events. _com()
 * creates the native object from the static factory on first use, unless the nint constructor has
 * already adopted an existing pointer; CreatorClass uses that constructor. Every shown member that
 * touches the native object goes through _com(), so each of them throws ObjectDisposedException
 * once __disposed is set. Serialization passes the native pointer and the stream data to Module1
 * helpers. The Changed, Dragging and DraggingStopped events keep handler lists that the raise_
 * methods invoke, and the Sf constants are the bit flags a Changed event reports.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Implementation.Internal
{
	 /// <summary>
	 /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogShapeModel"]/CONTENT' />
	 /// </summary>
	 [
	 Serializable
	 ]
	 [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/CONTENT' />")]
	 /// <summary>
	 /// This shape model object can only be created using the MakeShapeModel method of CogLineSegment.
	 /// </summary>
	 [CogDocSummary("This shape model object can only be created using the MakeShapeModel method of CogLineSegment.")]
	 public partial class CogShapeModelLineSegment :
		  CogObjectBase,
		  IDaltaVanInternal,
		  IDisposable,
		  ICogShapeModel,
	 ICogModelFeature,
	 ICloneable,
	 ISerializable,
	 ICogHasChanged,
	 ICogChangedEvent,
	 ICogShape,
	 ICogGraphic,
	 ICogGraphicInteractive,
	 ICogGraphicParentChild
	 {
		  /// <summary>
		  /// Factory shared by all instances. _com() asks it for a new native object whenever an
		  /// instance has none attached.
		  /// </summary>
		  [CogDocNone]
		  protected static ccComFactory __factory;
		  /// <summary>
		  /// Native pointer for this instance. It is NonSerialized because a raw pointer is
		  /// meaningless in another process; deserialization builds a new native object instead.
		  /// </summary>
		  [NonSerialized]
		  [CogDocNone]
		  protected unsafe ICogShapeModelLineSegment_Disp* __com;
		  /// <summary>
		  /// Once set, _com() refuses to hand out the pointer, so later native calls fail fast
		  /// instead of touching a released object.
		  /// </summary>
		  [CogDocNone]
		  protected bool __disposed;
	 /// <summary>
	 /// Static ICogComanagedCreator slot, shared by the whole type; the nested CreatorClass
	 /// implements this interface.
	 /// </summary>
	 [CogDocNone]
		  protected static ICogComanagedCreator Creator;

		  /// <summary>
		  /// Single access point to the native object. It first rejects use after disposal, then
		  /// creates and attaches a native instance if __com is still null, so a
		  /// default-constructed object gets its native side on first use rather than at
		  /// construction.
		  /// </summary>
		  [CogDocNone]
		  internal virtual unsafe ICogShapeModelLineSegment_Disp* _com()
		  {
				// The disposed check comes before lazy creation, so a disposed object can never
				// quietly create a new native instance.
				if (__disposed)
					 throw(new ObjectDisposedException("CogShapeModelLineSegment"));
				if (__com == null)
					 attachCom((ICogShapeModelLineSegment_Disp*)__factory.CreateInstance());
				return __com;
		  }

		  /// <summary>
		  /// Deserialization constructor called by the formatter. Because __com is not serialized,
		  /// _com() supplies a native object here, and the saved data in info is then handed to
		  /// Module1.bdq together with it.
		  /// </summary>
		  private unsafe CogShapeModelLineSegment(SerializationInfo info, StreamingContext context)
		  {
				Module1.bdq((IUnknown*)_com(), info, context);
				// Keeps this object reachable until the native call has returned, so a finalizer
				// cannot run while the pointer is still in use.
				GC.KeepAlive(this);
		  }

		 	 /// <summary>
	    /// Constructs a new instance of this class.
	     /// </summary>
		 	 [CogDocSummary("Constructs a new instance of this class.")]
		  public CogShapeModelLineSegment()
		  {
		  }

		  /// <summary>
		  /// Returns the native pointer as an IntPtr. It creates the native object if none exists
		  /// yet and throws if the object has been disposed.
		  /// </summary>
		  [CogDocNone]
	    unsafe IntPtr IDaltaVanInternal.GetImpl()
		  {
				IntPtr ret = new IntPtr(_com());

				return (ret);
		  }

		/// <summary>
		/// Constructs a new instance of this class using com pointer.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogShapeModelLineSegment(nint impl)
		{
			// Adopts an existing native pointer instead of waiting for _com() to create one;
			// CreatorClass.CreateInstance builds wrappers this way.
			SetImpl(impl);
		}

		/// <summary>
		/// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
		/// </summary>
		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void disposeInstance()
		  {
				// Same work as the unmanaged branch of Dispose(bool); both paths end in
				// __disposeInstance.
				__disposeInstance();
		  }

		  void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		  {
				GetObjectData(info, context);
		  }
		/// <summary>
		/// Passes the native object to Module1.bdp together with the serialization target. Only
		/// when the streaming context includes the Persistence state is HasChanged then cleared, so
		/// saving to storage marks the object unmodified while clone or remoting contexts leave the
		/// flag alone.
		/// </summary>
		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		  {
				Module1.bdp((IUnknown*)_com(), info, context);

				if ((context.State & StreamingContextStates.Persistence) != 0)
					 ((ICogHasChanged)this).HasChanged = false;
				// Holds this instance alive across the native call, as in the deserialization
				// constructor.
				GC.KeepAlive(this);
		  }
		  /// <summary>
		  /// Explicit ICloneable entry point. It forwards to the protected virtual Clone, so a
		  /// derived class that overrides Clone is honored by callers that use the interface.
		  /// </summary>
		  object ICloneable.Clone()
		  {
				return (this.Clone());
		  }
		/// <summary>
		/// Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone.  
		/// See also CogSerializer.DeepCopyObject
		/// </summary>
		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		  {
				return (new CogShapeModelLineSegment(this));
		  }

		  #region event ICogChangedEvent Changed
	 /// <summary>
	 /// Lazily built once and shared by every instance of this type; it backs
	 /// ICogChangedEvent.StateFlags.
	 /// </summary>
	 static private Cognex.VisionPro.StateFlagsCollection _stateFlags;
	 /// <summary>
	 /// Static and Synchronized, so the check and the creation happen under a type-wide lock.
	 /// Concurrent first callers therefore build only one collection and all receive the same
	 /// object.
	 /// </summary>
	 [MethodImpl(MethodImplOptions.Synchronized)]
	 static private Cognex.VisionPro.StateFlagsCollection getStateFlags()
	 {
		  if (_stateFlags == null)
		  _stateFlags = new Cognex.VisionPro.StateFlagsCollection(typeof(CogShapeModelLineSegment));
		  return (_stateFlags);
	 }
		  Cognex.VisionPro.StateFlagsCollection ICogChangedEvent.StateFlags
		  {
				get
				{
					 return (getStateFlags());
				}
		  }
		  /// <summary>
		  /// Each Sf constant is a single bit, so several can be combined in one Changed event and
		  /// tested separately. For example, a change to the start and end X values gives SfStartX
		  /// | SfEndX = 17179869184 + 68719476736 = 85899345920, and (flags &amp; SfStartX) != 0
		  /// detects the first of them.
		  /// </summary>
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PolarityAdornment may have changed.")]
		  public const Int64 SfPolarityAdornment = 33554432;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SubFeatureCount may have changed.")]
		  public const Int64 SfSubFeatureCount = 67108864;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Weight may have changed.")]
		  public const Int64 SfWeight = 8388608;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Polarity may have changed.")]
		  public const Int64 SfPolarity = 16777216;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EnclosingRectangle may have changed.")]
		  public const Int64 SfEnclosingRectangle = 262144;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName may have changed.")]
		  public const Int64 SfSelectedSpaceName = 1;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Visible may have changed.")]
		  public const Int64 SfVisible = 2;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Color may have changed.")]
		  public const Int64 SfColor = 4;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineStyle may have changed.")]
		  public const Int64 SfLineStyle = 8;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineWidthInScreenPixels may have changed.")]
		  public const Int64 SfLineWidthInScreenPixels = 16;
		  /// <summary>
		  /// Private flag with bit 32 set. It is not used by the members shown here.
		  /// </summary>
		  private const Int64 Sf0 = 4294967296;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Interactive may have changed.")]
		  public const Int64 SfInteractive = 32;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TipText may have changed.")]
		  public const Int64 SfTipText = 64;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Selected may have changed.")]
		  public const Int64 SfSelected = 128;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedColor may have changed.")]
		  public const Int64 SfSelectedColor = 256;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineStyle may have changed.")]
		  public const Int64 SfSelectedLineStyle = 512;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineWidthInScreenPixels may have changed.")]
		  public const Int64 SfSelectedLineWidthInScreenPixels = 1024;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragColor may have changed.")]
		  public const Int64 SfDragColor = 2048;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineStyle may have changed.")]
		  public const Int64 SfDragLineStyle = 4096;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineWidthInScreenPixels may have changed.")]
		  public const Int64 SfDragLineWidthInScreenPixels = 8192;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MouseCursor may have changed.")]
		  public const Int64 SfMouseCursor = 16384;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnableBase may have changed.")]
		  public const Int64 SfGraphicDOFEnableBase = 32768;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Parent may have changed.")]
		  public const Int64 SfParent = 65536;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Children may have changed.")]
		  public const Int64 SfChildren = 131072;
		  /// <summary>
		  /// From this value upward the flags need bits 32 and above. 4294967296 is 2^32, which is
		  /// beyond Int32, which is why all the flags are Int64.
		  /// </summary>
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CreateLine may have changed.")]
		  public const Int64 SfCreateLine = 4294967296;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnable may have changed.")]
		  public const Int64 SfGraphicDOFEnable = 8589934592;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StartX may have changed.")]
		  public const Int64 SfStartX = 17179869184;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StartY may have changed.")]
		  public const Int64 SfStartY = 34359738368;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EndX may have changed.")]
		  public const Int64 SfEndX = 68719476736;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EndY may have changed.")]
		  public const Int64 SfEndY = 137438953472;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StartPointAdornment may have changed.")]
		  public const Int64 SfStartPointAdornment = 274877906944;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EndPointAdornment may have changed.")]
		  public const Int64 SfEndPointAdornment = 549755813888;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Rotation may have changed.")]
		  public const Int64 SfRotation = 1099511627776;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Length may have changed.")]
		  public const Int64 SfLength = 2199023255552;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MidpointX may have changed.")]
		  public const Int64 SfMidpointX = 4398046511104;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MidpointY may have changed.")]
		  public const Int64 SfMidpointY = 8796093022208;
		  static private Int64 forceInit;
		  /// <summary>
		  /// Multicast list of Changed handlers. It stays null while nobody is subscribed, which
		  /// raise_Changed checks for.
		  /// </summary>
		  private CogChangedEventHandler changedHandler;
		  /// <summary>
        /// Occurs when one or more parts of the object's state may have changed.
        /// </summary>
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		  public virtual event CogChangedEventHandler Changed
		  {
				// Synchronized instance accessors lock on this object, so concurrent subscribe and
				// unsubscribe calls cannot lose an update to the delegate field. Removing a
				// handler that was never added leaves the list unchanged.
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					 changedHandler = (CogChangedEventHandler)System.Delegate.Combine(changedHandler, value);
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					 changedHandler = (CogChangedEventHandler)System.Delegate.Remove(changedHandler, value);
				}
		  }

		  /// <summary>
		  /// Copies the field to a local before the null test, so a handler removed on another
		  /// thread between the test and the call cannot cause a NullReferenceException. With no
		  /// subscribers nothing happens.
		  /// </summary>
		  protected virtual void raise_Changed(Object value0, CogChangedEventArgs value1)
		  {
				CogChangedEventHandler d = changedHandler;
				if (d != null)
					 d(value0, value1);
		  }

		  #endregion
		  #region event ICogGraphic Dragging
	 /// <summary>
	 /// Handlers for Dragging; they are added and removed under the same instance lock as the other
	 /// events.
	 /// </summary>
	 private CogDraggingEventHandler draggingHandler;
	 /// <summary>
        /// Occurs when an interactive graphic is being dragged.
        /// </summary>
        [CogDocSummary("Occurs when an interactive graphic is being dragged.")]
		  public virtual event CogDraggingEventHandler Dragging
		  {
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					 draggingHandler = (CogDraggingEventHandler)System.Delegate.Combine(draggingHandler, value);
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					 draggingHandler = (CogDraggingEventHandler)System.Delegate.Remove(draggingHandler, value);
				}
		  }

		  /// <summary>
		  /// Same snapshot-then-invoke pattern as raise_Changed.
		  /// </summary>
		  protected virtual void raise_Dragging(Object value0, CogDraggingEventArgs value1)
		  {
				CogDraggingEventHandler d = draggingHandler;
				if (d != null)
					 d(value0, value1);
		  }

		  #endregion
		  #region event ICogGraphicInteractive DraggingStopped
	 private CogDraggingStoppedEventHandler draggingStoppedHandler;
	 /// <summary>
        /// Occurs after the drag operation of an interactive graphic is complete.
        /// </summary>
        [CogDocSummary("Occurs after the drag operation of an interactive graphic is complete.")]
		  public virtual event CogDraggingStoppedEventHandler DraggingStopped
		  {
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					 draggingStoppedHandler = (CogDraggingStoppedEventHandler)System.Delegate.Combine(draggingStoppedHandler, value);
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					 draggingStoppedHandler = (CogDraggingStoppedEventHandler)System.Delegate.Remove(draggingStoppedHandler, value);
				}
		  }

		  /// <summary>
		  /// DraggingStopped handlers receive CogDraggingEventArgs, the same argument type used for
		  /// Dragging.
		  /// </summary>
		  protected virtual void raise_DraggingStopped(Object value0, CogDraggingEventArgs value1)
		  {
				CogDraggingStoppedEventHandler d = draggingStoppedHandler;
				if (d != null)
					 d(value0, value1);
		  }

		  #endregion
		  /// <summary>
		  /// Both branches release the native object through __disposeInstance; true arrives from
		  /// the public Dispose, false from a finalization path.
		  /// </summary>
		  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		  {
				if (A_0)
					 disposeInstance();
				else
				{
					 __disposeInstance();
				}
		  }

		  /// <summary>
		  /// Sealed, so subclasses change disposal only through Dispose(bool). SuppressFinalize
		  /// comes after the release so the finalizer does not repeat it.
		  /// </summary>
		  public sealed override void Dispose()
		  {
				Dispose(true);
				GC.SuppressFinalize(this);
		  }

		  /// <summary>
		  /// Builds a managed wrapper around a native pointer on request and hands it back as a
		  /// GCHandle pointer.
		  /// </summary>
		  [CogDocNone]
		  protected class CreatorClass : ICogComanagedCreator
		  {
				public virtual IntPtr CreateInstance(IntPtr impl)
				{
					 // The normal GCHandle keeps the new wrapper alive while only the returned
					 // IntPtr refers to it. The handle stays allocated until it is released with
					 // GCHandle.Free.
					 return (GCHandle.ToIntPtr(GCHandle.Alloc(new CogShapeModelLineSegment(impl))));
				}

		  }
	 }
}
