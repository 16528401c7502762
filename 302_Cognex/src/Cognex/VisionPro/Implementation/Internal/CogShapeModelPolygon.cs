/*
 * Gives managed code access to a native COM object through the __com pointer, as a graphic shape
 * that can be serialized, cloned, disposed and observed through events. An instance either adopts
 * an existing pointer through the nint constructor, which CreatorClass calls, or gets a new one
 * from the static factory the first time _com() runs. Every shown member that needs the native
 * object calls _com(), which throws ObjectDisposedException after disposal. Serialization hands
 * the native pointer and stream data to Module1 helpers. Subscribers to Changed, Dragging and
 * DraggingStopped are kept in delegate fields and called by the raise_ methods, and Changed events
 * describe what changed with the Int64 Sf bit flags.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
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
	 /// This shape model object can only be created using the MakeShapeModel method of CogPolygon.
	 /// </summary>
	 [CogDocSummary("This shape model object can only be created using the MakeShapeModel method of CogPolygon.")]
	 public partial class CogShapeModelPolygon :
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
		  /// One factory for the whole type; _com() calls it to make a native object for any
		  /// instance that has none.
		  /// </summary>
		  [CogDocNone]
		  protected static ccComFactory __factory;
		  /// <summary>
		  /// Excluded from serialization because the pointer only has meaning in the current
		  /// process; the deserialization constructor obtains a fresh native object.
		  /// </summary>
		  [NonSerialized]
		  [CogDocNone]
		  protected unsafe ICogShapeModelPolygon_Disp* __com;
		  /// <summary>
		  /// Set when the object has been disposed; _com() checks it before doing anything else.
		  /// </summary>
		  [CogDocNone]
		  protected bool __disposed;
	 /// <summary>
	 /// Type-wide ICogComanagedCreator reference; CreatorClass below is an implementation of that
	 /// interface.
	 /// </summary>
	 [CogDocNone]
		  protected static ICogComanagedCreator Creator;

		  /// <summary>
		  /// Lazily creates and attaches the native object, then returns __com. Calling it after
		  /// disposal throws instead, and the order of the two checks guarantees a disposed object
		  /// never gets a new native instance.
		  /// </summary>
		  [CogDocNone]
		  internal virtual unsafe ICogShapeModelPolygon_Disp* _com()
		  {
				if (__disposed)
					 throw(new ObjectDisposedException("CogShapeModelPolygon"));
				if (__com == null)
					 attachCom((ICogShapeModelPolygon_Disp*)__factory.CreateInstance());
				return __com;
		  }

		  /// <summary>
		  /// Called by the formatter to rebuild an object. _com() provides the native object, since
		  /// the pointer field was not saved, and Module1.bdq then receives it along with the
		  /// serialized data.
		  /// </summary>
		  private unsafe CogShapeModelPolygon(SerializationInfo info, StreamingContext context)
		  {
				Module1.bdq((IUnknown*)_com(), info, context);
				// Prevents this object from being collected, and finalized, until the native call
				// above has finished.
				GC.KeepAlive(this);
		  }

		 	 /// <summary>
	    /// Constructs a new instance of this class.
	     /// </summary>
		 	 [CogDocSummary("Constructs a new instance of this class.")]
		  public CogShapeModelPolygon()
		  {
		  }

		  /// <summary>
		  /// Exposes the native pointer as an IntPtr. It creates the native object if needed and
		  /// throws after disposal.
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
		public CogShapeModelPolygon(nint impl)
		{
			// Wraps a pointer supplied by the caller instead of creating a new native object; this
			// is the path CreatorClass takes.
			SetImpl(impl);
		}


		/// <summary>
		/// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
		/// </summary>
		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void disposeInstance()
		  {
				// Forwards to __disposeInstance, so the managed and unmanaged branches of
				// Dispose(bool) end up doing the same release.
				__disposeInstance();
		  }

		  void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		  {
				GetObjectData(info, context);
		  }
		/// <summary>
		/// Sends the native object and the serialization target to Module1.bdp. HasChanged is reset
		/// only for contexts that include Persistence, such as saving to a file, so an in-memory
		/// copy does not mark the source as unmodified.
		/// </summary>
		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		  {
				Module1.bdp((IUnknown*)_com(), info, context);

				if ((context.State & StreamingContextStates.Persistence) != 0)
					 ((ICogHasChanged)this).HasChanged = false;
				GC.KeepAlive(this);
		  }
		  /// <summary>
		  /// Interface route to the virtual Clone; an override in a subclass is picked up here too.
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
				return (new CogShapeModelPolygon(this));
		  }

		  #region event ICogChangedEvent Changed
	 /// <summary>
	 /// Shared by all instances and created only on first request.
	 /// </summary>
	 static private Cognex.VisionPro.StateFlagsCollection _stateFlags;
	 /// <summary>
	 /// The Synchronized attribute on a static method takes a lock for the whole type, so two
	 /// threads asking at once still receive the same single collection.
	 /// </summary>
	 [MethodImpl(MethodImplOptions.Synchronized)]
	 static private Cognex.VisionPro.StateFlagsCollection getStateFlags()
	 {
		  if (_stateFlags == null)
		  _stateFlags = new Cognex.VisionPro.StateFlagsCollection(typeof(CogShapeModelPolygon));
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
		  /// Every Sf value is a distinct power of two, so a Changed event can report several
		  /// properties at once. For example SfArea | SfPerimeter = 8796093022208 + 1099511627776 =
		  /// 9895604649984, and (flags &amp; SfArea) != 0 tests one of them.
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
		  /// 524288 is 2^19, one of the bits below 32 between SfEnclosingRectangle (2^18) and
		  /// SfWeight (2^23).
		  /// </summary>
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CreateRLE may have changed.")]
		  public const Int64 SfCreateRLE = 524288;
		  /// <summary>
		  /// Bits from 2^32 upward cannot fit in an Int32. The highest flag here,
		  /// SfHighlightRequested at 70368744177664, is 2^46.
		  /// </summary>
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnable may have changed.")]
		  public const Int64 SfGraphicDOFEnable = 4294967296;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumVertices may have changed.")]
		  public const Int64 SfNumVertices = 8589934592;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by VertexCapacity may have changed.")]
		  public const Int64 SfVertexCapacity = 17179869184;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetVertexX may have changed.")]
		  public const Int64 SfGetVertexX = 34359738368;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetVertexY may have changed.")]
		  public const Int64 SfGetVertexY = 68719476736;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by VertexAdornment may have changed.")]
		  public const Int64 SfVertexAdornment = 137438953472;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetVertexAdornmentColor may have changed.")]
		  public const Int64 SfGetVertexAdornmentColor = 274877906944;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Complex may have changed.")]
		  public const Int64 SfComplex = 549755813888;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Perimeter may have changed.")]
		  public const Int64 SfPerimeter = 1099511627776;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FillMode may have changed.")]
		  public const Int64 SfFillMode = 2199023255552;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Convex may have changed.")]
		  public const Int64 SfConvex = 4398046511104;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Area may have changed.")]
		  public const Int64 SfArea = 8796093022208;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by HighlightColor may have changed.")]
		  public const Int64 SfHighlightColor = 17592186044416;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by HighlightIndex may have changed.")]
		  public const Int64 SfHighlightIndex = 35184372088832;
		  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by HighlightRequested may have changed.")]
		  public const Int64 SfHighlightRequested = 70368744177664;
		  static private Int64 forceInit;
		  /// <summary>
		  /// Delegate list for Changed; it is null when there are no subscribers.
		  /// </summary>
		  private CogChangedEventHandler changedHandler;
		  /// <summary>
        /// Occurs when one or more parts of the object's state may have changed.
        /// </summary>
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		  public virtual event CogChangedEventHandler Changed
		  {
				// Lock on this instance, so adding and removing handlers from several threads
				// keeps every update. Delegate.Remove leaves the list unchanged when the handler
				// is absent.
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
		  /// The local copy guards against the field becoming null between the check and the call
		  /// when the last handler is removed on another thread. Without subscribers the call does
		  /// nothing.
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
	 /// Dragging subscribers, guarded by the same instance lock as the Changed list.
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
		  /// Invokes the Dragging handlers through a local snapshot, like raise_Changed.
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
		  /// The DraggingStopped handlers are passed a CogDraggingEventArgs, the same argument type
		  /// Dragging uses.
		  /// </summary>
		  protected virtual void raise_DraggingStopped(Object value0, CogDraggingEventArgs value1)
		  {
				CogDraggingStoppedEventHandler d = draggingStoppedHandler;
				if (d != null)
					 d(value0, value1);
		  }

		  #endregion
		  /// <summary>
		  /// A true argument comes from the public Dispose and goes through disposeInstance; false
		  /// calls __disposeInstance directly. Either way the native object is released the same
		  /// way.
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
		  /// Sealed, so subclasses can only extend Dispose(bool). The finalizer is suppressed only
		  /// after the release has run.
		  /// </summary>
		  public sealed override void Dispose()
		  {
				Dispose(true);
				GC.SuppressFinalize(this);
		  }

		  /// <summary>
		  /// Lets native code obtain a managed wrapper for a pointer it holds.
		  /// </summary>
		  [CogDocNone]
		  protected class CreatorClass : ICogComanagedCreator
		  {
				public virtual IntPtr CreateInstance(IntPtr impl)
				{
					 // GCHandle.Alloc pins nothing but keeps the wrapper reachable while only the
					 // returned IntPtr refers to it. The receiver must free the handle with
					 // GCHandle.Free, or the wrapper stays alive.
					 return (GCHandle.ToIntPtr(GCHandle.Alloc(new CogShapeModelPolygon(impl))));
				}

		  }
	 }
}
