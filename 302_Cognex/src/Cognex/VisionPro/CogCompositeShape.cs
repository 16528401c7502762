/*
 * Wraps a native COM object in a managed shape type that is created only when first needed. The
 * members shown here reach the native object through GetComPointer, which throws on a disposed
 * instance and asks the shared factory for an object on first use. Serialization in both
 * directions passes that pointer and the SerializationInfo to Module1 helpers, and a save for
 * persistence also clears HasChanged. Changed, Dragging and DraggingStopped keep their multicast
 * handlers under a lock and are raised from a local copy. Both disposal paths end in cni, and
 * CreatorClass gives callers a managed wrapper for a raw pointer, returned as a GCHandle.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro
{
	[Serializable]
	[CogDocSummary("Class that represents a composite shape : a shape made up of many child shapes.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogCompositeShape\"]/CONTENT' />")]
	public partial class CogCompositeShape : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent, ICogShape, ICogRegion, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild
	{
		/// <summary>
		/// Shared source of new native instances. GetComPointer calls its CreateInstance only when
		/// this instance does not yet hold a pointer.
		/// </summary>
		[CogDocNone]
		protected static ccComFactory __factory;

		/// <summary>
		/// Native interface pointer, null until something creates or attaches it. It is excluded
		/// from serialization because a raw address means nothing after a round trip. The object's
		/// state travels through GetObjectData and the deserialization constructor instead.
		/// </summary>
		[NonSerialized]
		[CogDocNone]
		protected unsafe global::ICogCompositeShape_Disp* __com;

		/// <summary>
		/// Checked by GetComPointer, which throws ObjectDisposedException once this is true.
		/// </summary>
		[CogDocNone]
		protected bool __disposed;

		[CogDocNone]
		protected static ICogComanagedCreator Creator;

		/// <summary>
		/// Built on the first request by getStateFlags, then cached and shared by all instances.
		/// </summary>
		private static StateFlagsCollection _stateFlags;

		/// <summary>
		/// The Changed flags are single bits, so several can be OR-ed into one mask. For example,
		/// SfVisible | SfColor is 2 | 4 = 6. The low group runs from bit 0 (1) to bit 19 (524288),
		/// and this constant is bit 18.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EnclosingRectangle may have changed.")]
		public const long SfEnclosingRectangle = 262144L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CreateRLE may have changed.")]
		public const long SfCreateRLE = 524288L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName may have changed.")]
		public const long SfSelectedSpaceName = 1L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Visible may have changed.")]
		public const long SfVisible = 2L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Color may have changed.")]
		public const long SfColor = 4L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineStyle may have changed.")]
		public const long SfLineStyle = 8L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineWidthInScreenPixels may have changed.")]
		public const long SfLineWidthInScreenPixels = 16L;

		/// <summary>
		/// Holds the same value, bit 32, as SfGraphicDOFEnable.
		/// </summary>
		private const long Sf0 = 4294967296L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Interactive may have changed.")]
		public const long SfInteractive = 32L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TipText may have changed.")]
		public const long SfTipText = 64L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Selected may have changed.")]
		public const long SfSelected = 128L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedColor may have changed.")]
		public const long SfSelectedColor = 256L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineStyle may have changed.")]
		public const long SfSelectedLineStyle = 512L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineWidthInScreenPixels may have changed.")]
		public const long SfSelectedLineWidthInScreenPixels = 1024L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragColor may have changed.")]
		public const long SfDragColor = 2048L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineStyle may have changed.")]
		public const long SfDragLineStyle = 4096L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineWidthInScreenPixels may have changed.")]
		public const long SfDragLineWidthInScreenPixels = 8192L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MouseCursor may have changed.")]
		public const long SfMouseCursor = 16384L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnableBase may have changed.")]
		public const long SfGraphicDOFEnableBase = 32768L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Parent may have changed.")]
		public const long SfParent = 65536L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Children may have changed.")]
		public const long SfChildren = 131072L;

		/// <summary>
		/// The flags from here down use bits 32 through 43, above the low group of 20 bits, so the
		/// two groups never overlap in a mask.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnable may have changed.")]
		public const long SfGraphicDOFEnable = 4294967296L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Shapes may have changed.")]
		public const long SfShapes = 8589934592L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ParentFromChildTransform may have changed.")]
		public const long SfParentFromChildTransform = 17179869184L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ID may have changed.")]
		public const long SfID = 34359738368L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PaddingInScreenPixels may have changed.")]
		public const long SfPaddingInScreenPixels = 68719476736L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CompositionMode may have changed.")]
		public const long SfCompositionMode = 137438953472L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectionGraphicColor may have changed.")]
		public const long SfSelectionGraphicColor = 274877906944L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectionGraphicLineStyle may have changed.")]
		public const long SfSelectionGraphicLineStyle = 549755813888L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectionGraphicLineWidthInScreenPixels may have changed.")]
		public const long SfSelectionGraphicLineWidthInScreenPixels = 1099511627776L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectionGraphicMouseCursor may have changed.")]
		public const long SfSelectionGraphicMouseCursor = 2199023255552L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by XDirectionAdornment may have changed.")]
		public const long SfXDirectionAdornment = 4398046511104L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by YDirectionAdornment may have changed.")]
		public const long SfYDirectionAdornment = 8796093022208L;

		private static long forceInit;

		/// <summary>
		/// Multicast delegate behind Changed, null while there are no subscribers. It is replaced
		/// only inside the synchronized add and remove accessors.
		/// </summary>
		private CogChangedEventHandler changedHandler;

		private CogDraggingEventHandler draggingHandler;

		private CogDraggingStoppedEventHandler draggingStoppedHandler;

		[CogDocNone]
		internal virtual unsafe global::ICogCompositeShape_Disp* GetComPointer()
		{
			// Tested before the lazy creation, so a disposed wrapper never gets a new native
			// object.
			if (__disposed)
			{
				throw new ObjectDisposedException("CogCompositeShape");
			}
			// A default-constructed instance has no native object until something first asks for
			// the pointer. Constructing the instance therefore makes no native call.
			if (__com == null)
			{
				// The new pointer is handed to attachCom, and the method returns whatever __com
				// holds afterwards.
				attachCom((global::ICogCompositeShape_Disp*)__factory.CreateInstance());
			}
			return __com;
		}

		/// <summary>
		/// Deserialization constructor. GetComPointer first creates a fresh native object, and then
		/// Module1.bdq receives it together with the stored SerializationInfo and context.
		/// </summary>
		private unsafe CogCompositeShape(SerializationInfo info, StreamingContext context)
		{
			global::Module1.bdq((global::IUnknown*)GetComPointer(), info, context);
			// Keeps this instance reachable until the native call has returned, so it cannot be
			// collected and finalized while its pointer is still in use.
			GC.KeepAlive(this);
		}

		[CogDocSummary("Constructs a new instance of this class.")]
		public CogCompositeShape()
		{
		}

		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogCompositeShape(IntPtr impl)
		{
			// Passes an existing native pointer to SetImpl instead of leaving creation to
			// GetComPointer.
			SetImpl(impl);
		}

		[CogDocNone]
		unsafe IntPtr IDaltaVanInternal.GetImpl()
		{
			// Goes through GetComPointer, so asking a fresh instance for its impl creates its
			// native object. The pointer is widened to long and converted back to IntPtr.
			long num = (long)(IntPtr)GetComPointer();
			return (IntPtr)num;
		}

		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void releaseResources()
		{
			// Dispose(true) reaches cni by way of this method.
			cni();
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The native side writes the object's state into info using the pointer from
			// GetComPointer. That call creates the native object if the instance does not have one
			// yet.
			global::Module1.bdp((global::IUnknown*)GetComPointer(), info, context);
			// Only a context whose State includes Persistence resets HasChanged. A context with
			// only the Clone or CrossProcess flag leaves HasChanged unchanged.
			if ((context.State & StreamingContextStates.Persistence) != 0)
			{
				((ICogHasChanged)this).HasChanged = false;
			}
			GC.KeepAlive(this);
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			// Delegates to a constructor that takes another CogCompositeShape as its source.
			return new CogCompositeShape(this);
		}

		/// <summary>
		/// A synchronized static method locks on the type. Two threads that ask at the same moment
		/// therefore still build only one collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags == null)
			{
				_stateFlags = new StateFlagsCollection(typeof(CogCompositeShape));
			}
			return _stateFlags;
		}

		StateFlagsCollection ICogChangedEvent.StateFlags => getStateFlags();

		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Delegate.Combine returns a new delegate. The lock stops two concurrent
				// subscribers from overwriting each other's result.
				changedHandler = (CogChangedEventHandler)Delegate.Combine(changedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				changedHandler = (CogChangedEventHandler)Delegate.Remove(changedHandler, value);
			}
		}

		[SpecialName]
		protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
		{
			// Reads the field into a local first, so an unsubscribe on another thread between the
			// null check and the call cannot leave a null delegate to invoke.
			CogChangedEventHandler cogChangedEventHandler = changedHandler;
			if (cogChangedEventHandler != null)
			{
				cogChangedEventHandler(value0, value1);
			}
		}

		[CogDocSummary("Occurs when an interactive graphic is being dragged.")]
		public virtual event CogDraggingEventHandler Dragging
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				draggingHandler = (CogDraggingEventHandler)Delegate.Combine(draggingHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				draggingHandler = (CogDraggingEventHandler)Delegate.Remove(draggingHandler, value);
			}
		}

		[SpecialName]
		protected virtual void raise_Dragging(object value0, CogDraggingEventArgs value1)
		{
			// Uses the same local-copy pattern as raise_Changed, for the same reason.
			CogDraggingEventHandler cogDraggingEventHandler = draggingHandler;
			if (cogDraggingEventHandler != null)
			{
				cogDraggingEventHandler(value0, value1);
			}
		}

		[CogDocSummary("Occurs after the drag operation of an interactive graphic is complete.")]
		public virtual event CogDraggingStoppedEventHandler DraggingStopped
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				draggingStoppedHandler = (CogDraggingStoppedEventHandler)Delegate.Combine(draggingStoppedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				draggingStoppedHandler = (CogDraggingStoppedEventHandler)Delegate.Remove(draggingStoppedHandler, value);
			}
		}

		/// <summary>
		/// DraggingStopped handlers receive the same CogDraggingEventArgs type that Dragging uses.
		/// The local copy guards against a concurrent unsubscribe, as in the other raise methods.
		/// </summary>
		[SpecialName]
		protected virtual void raise_DraggingStopped(object value0, CogDraggingEventArgs value1)
		{
			CogDraggingStoppedEventHandler cogDraggingStoppedEventHandler = draggingStoppedHandler;
			if (cogDraggingStoppedEventHandler != null)
			{
				cogDraggingStoppedEventHandler(value0, value1);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches end in cni. The true path goes through releaseResources, and the false
			// path calls cni directly.
			if (disposing)
			{
				releaseResources();
				return;
			}
			cni();
		}

		public sealed override void Dispose()
		{
			Dispose(disposing: true);
			// Dispose(true) has already released the native side, so finalization is suppressed
			// for this instance.
			GC.SuppressFinalize(this);
		}

		[CogDocNone]
		protected class CreatorClass : ICogComanagedCreator
		{
			/// <summary>
			/// Wraps the given pointer in a new managed instance through the IntPtr constructor.
			/// </summary>
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				CogCompositeShape value = new CogCompositeShape(impl);
				// Returns a GCHandle to the new instance, cast to IntPtr. The handle keeps the
				// wrapper alive until whoever receives it frees the handle.
				return (IntPtr)GCHandle.Alloc(value);
			}
		}
	}
}
