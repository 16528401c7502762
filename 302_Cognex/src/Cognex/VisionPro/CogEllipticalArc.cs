/*
 * Wraps a native elliptical-arc shape object in a managed class. The native object is created
 * lazily through a shared factory the first time GetComPointer is called, and every member here
 * reaches it only through that method. Serialization reads and writes the native object's state
 * through Module1, and a persistence save clears the changed state. Changed, Dragging and
 * DraggingStopped subscribers are kept in delegates whose add and remove accessors lock the
 * instance. Listeners learn which properties may have changed by testing the Sf bit constants
 * against the event mask. Dispose(true) and Dispose(false) both end in killComIfOwner, which
 * releases the native object.
 */
namespace Cognex.VisionPro {
	using System;
	using Cognex.VisionPro;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using Cognex.VisionPro.Implementation.Internal;
	using Cognex.VisionPro.Implementation;
	using System.Drawing.Design;
	using System.Runtime.Serialization;

	#region CogEllipticalArc
	///<summary>
	/// An elliptical arc is a portion of an ellipse.  You specify this shape using the usual
	/// ellipse parameters and two more: AngleStart and AngleSpan.  AngleStart defines
	/// the angle at which the arc begins and AngleSpan defines the angular extent of the arc.
	///</summary>
	[Serializable()]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogEllipticalArc\"]/CONTENT' />")]
	[CogDocSummary("An elliptical arc is a portion of an ellipse.  You specify this shape using the usual ellipse parameters and two more: AngleStart and AngleSpan.  AngleStart defines the angle at which the arc begins and AngleSpan defines the angular extent of the arc.")]
	public partial class CogEllipticalArc : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild {
		#region Members, types and indices
		/// <summary>
		/// Pointer to the native object. Null means nothing is attached yet, and GetComPointer then
		/// creates one. It is marked NonSerialized because a raw pointer is meaningless outside
		/// this process; serialized state goes through Module1 instead.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		protected unsafe ICogEllipticalArc_Disp* __com;
		/// <summary>
		/// While true, GetComPointer throws ObjectDisposedException instead of handing out the
		/// native pointer.
		/// </summary>
		[CogDocNone()]
		protected bool __disposed;

		/// <summary>
		/// Each change bit is a distinct power of two, so several can be ORed into one long mask.
		/// The general group runs from 1 (2^0) to 262144 (2^18), and the arc group from 4294967296
		/// (2^32) to 140737488355328 (2^47). For example, a change to CenterX and RadiusX together
		/// gives 8589934592 + 34359738368 = 42949672960, and a listener tests (mask &amp;
		/// SfCenterX) != 0.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EnclosingRectangle may have changed.")]
		public const long SfEnclosingRectangle = 262144L;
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
		/// Holds the same bit value as SfGraphicDOFEnable, so a test against either constant
		/// selects the same flag.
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
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnable may have changed.")]
		public const long SfGraphicDOFEnable = 4294967296L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterX may have changed.")]
		public const long SfCenterX = 8589934592L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterY may have changed.")]
		public const long SfCenterY = 17179869184L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RadiusX may have changed.")]
		public const long SfRadiusX = 34359738368L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RadiusY may have changed.")]
		public const long SfRadiusY = 68719476736L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Rotation may have changed.")]
		public const long SfRotation = 137438953472L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AngleStart may have changed.")]
		public const long SfAngleStart = 274877906944L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AngleSpan may have changed.")]
		public const long SfAngleSpan = 549755813888L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ArcLength may have changed.")]
		public const long SfArcLength = 1099511627776L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StartX may have changed.")]
		public const long SfStartX = 2199023255552L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StartY may have changed.")]
		public const long SfStartY = 4398046511104L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EndX may have changed.")]
		public const long SfEndX = 8796093022208L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EndY may have changed.")]
		public const long SfEndY = 17592186044416L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StartPointAdornment may have changed.")]
		public const long SfStartPointAdornment = 35184372088832L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EndPointAdornment may have changed.")]
		public const long SfEndPointAdornment = 70368744177664L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DirectionAdornment may have changed.")]
		public const long SfDirectionAdornment = 140737488355328L;

		private static long forceInit;
		#endregion

		#region Creation, initialization, serialization and finalization
		/// <summary>
		/// Shared by every instance; GetComPointer asks it for a fresh native object whenever an
		/// instance has none attached.
		/// </summary>
		[CogDocNone()]
		protected static ccComFactory __factory;
		/// <summary>
		/// Lets native code obtain a managed wrapper around a native pointer that already exists.
		/// </summary>
		[CogDocNone()]
		protected class CreatorClass : ICogComanagedCreator {
			/// <summary>
			/// Allocates a normal GCHandle, which keeps the new wrapper reachable while native code
			/// holds only the returned IntPtr. The wrapper stays alive until that handle is freed.
			/// </summary>
			public virtual unsafe IntPtr CreateInstance(IntPtr impl) {
				return (IntPtr)GCHandle.Alloc(new CogEllipticalArc(impl));
			}
		}
		[CogDocNone()]
		protected static ICogComanagedCreator Creator;
		/// <summary>
		/// Single way to reach the native object. It throws once the instance is disposed;
		/// otherwise it creates the native object on first use, so a default-constructed instance
		/// allocates nothing until a member needs it. The return reads __com after attachCom, so it
		/// relies on that call to store the pointer.
		/// </summary>
		[CogDocNone()]
		internal virtual unsafe ICogEllipticalArc_Disp* GetComPointer() {
			if(__disposed) {
				throw new ObjectDisposedException("CogEllipticalArc");
			} else if(__com == null) {
				attachCom((ICogEllipticalArc_Disp*)__factory.CreateInstance());
			}
			return __com;
		}

		///<summary>
		/// Constructs a new instance of this class.
		///</summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogEllipticalArc() {
		}

		///<summary>
		/// Constructs a new instance of this class using com pointer.
		///</summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogEllipticalArc(IntPtr impl) {
			// Wraps the given native object instead of letting GetComPointer create a new one
			// later.
			this.SetImpl(impl);
		}

		/// <summary>
		/// Gives internal callers the raw native pointer, creating the native object first if none
		/// is attached.
		/// </summary>
		[CogDocNone()]
		unsafe IntPtr IDaltaVanInternal.GetImpl() {
			return (IntPtr)GetComPointer();
		}

		/// <summary>
		/// Deserialization constructor. GetComPointer first creates an empty native object, and
		/// ReadSerializationData then fills it from the stored data.
		/// </summary>
		private unsafe CogEllipticalArc(SerializationInfo info, StreamingContext context) {
			Module1.ReadSerializationData((IUnknown*)GetComPointer(), info, context);
			// Keeps this wrapper reachable until the native call has returned, so finalization
			// cannot release the native object while it is still in use.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
		/// </summary>
		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void dispose() {
			this.killComIfOwner();
		}

		/// <summary>
		/// Explicit interface entry that forwards to the protected virtual overload, so a derived
		/// class's override decides what gets written.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
			this.GetObjectData(info, context);
		}

		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
			Module1.WriteSerializationData((IUnknown*)GetComPointer(), info, context);
			// A save whose StreamingContext includes the Persistence flag resets HasChanged. A
			// context without that flag leaves the changed state as it was.
			if ((context.State & StreamingContextStates.Persistence) != 0) {
				((ICogHasChanged)this).HasChanged = false;
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Forwards to the protected virtual Clone, so any override in a derived class is the one
		/// that runs.
		/// </summary>
		object ICloneable.Clone() {
			return Clone();
		}

		///<summary>
		/// Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method;
		/// other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject
		///</summary>
		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual Object Clone() {
			// Builds the copy through a constructor that takes the source instance.
			return new CogEllipticalArc(this);
		}
		#endregion

		#region Virtual Members and StateFlags
		/// <summary>
		/// A single collection for this class, shared by every instance and built on first request.
		/// </summary>
		static private StateFlagsCollection _stateFlags = null;

		/// <summary>
		/// Synchronized on a static method locks on the type, so two threads asking at the same
		/// moment still build only one collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags() {
			if(_stateFlags == null) {
				_stateFlags = new StateFlagsCollection(typeof(CogEllipticalArc));
			}
			return _stateFlags;
		}

		/// <summary>
		/// Gives change listeners the flag table for this class; every instance returns the same
		/// object.
		/// </summary>
		StateFlagsCollection ICogChangedEvent.StateFlags {
			get {return getStateFlags();}
		}
		#endregion

		#region Events
		/// <summary>
		/// Combined list of Changed subscribers; null when there are none.
		/// </summary>
		private CogChangedEventHandler changedHandler = null;
		///<summary>
		/// Occurs when one or more parts of the object's state may have changed.
		///</summary>
		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed {
			// Synchronized accessors lock on this instance, so a subscribe and an unsubscribe
			// running at the same time cannot overwrite each other's result.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this.changedHandler = (CogChangedEventHandler)Delegate.Combine(this.changedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				this.changedHandler = (CogChangedEventHandler)Delegate.Remove(this.changedHandler, value);
			}
		}
		[System.Runtime.CompilerServices.SpecialName()]
		protected virtual void raise_Changed(object value0, CogChangedEventArgs value1) {
			CogChangedEventHandler handler;
			// Copies the delegate to a local first, so an unsubscribe on another thread between
			// the null check and the call cannot make it null. A handler removed in that window
			// may still receive this one call.
			handler = this.changedHandler;
			if  (handler != null) {
				handler(value0, value1);
			}
		}

		/// <summary>
		/// Dragging and DraggingStopped use the same storage, locking and raise pattern as Changed.
		/// </summary>
		private CogDraggingEventHandler draggingHandler = null;
		///<summary>
		/// Occurs when an interactive graphic is being dragged.
		///</summary>
		[CogDocSummary("Occurs when an interactive graphic is being dragged.")]
		public virtual event CogDraggingEventHandler Dragging {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this.draggingHandler = (CogDraggingEventHandler) Delegate.Combine(this.draggingHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				this.draggingHandler = (CogDraggingEventHandler) Delegate.Remove(this.draggingHandler, value);
			}
		}
		[System.Runtime.CompilerServices.SpecialName()]
		protected virtual void raise_Dragging(object value0, CogDraggingEventArgs value1) {
			CogDraggingEventHandler handler;
			handler = this.draggingHandler;
			if  (handler != null) {
				handler(value0, value1);
			}
		}

		private CogDraggingStoppedEventHandler draggingStoppedHandler = null;
		///<summary>
		/// Occurs after the drag operation of an interactive graphic is complete.
		///</summary>
		[CogDocSummary("Occurs after the drag operation of an interactive graphic is complete.")]
		public virtual event CogDraggingStoppedEventHandler DraggingStopped {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this.draggingStoppedHandler = (CogDraggingStoppedEventHandler) Delegate.Combine(this.draggingStoppedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				this.draggingStoppedHandler = (CogDraggingStoppedEventHandler) Delegate.Remove(this.draggingStoppedHandler, value);
			}
		}
		[System.Runtime.CompilerServices.SpecialName()]
		protected virtual void raise_DraggingStopped(object value0, CogDraggingEventArgs value1) {
			CogDraggingStoppedEventHandler handler;
			handler = this.draggingStoppedHandler;
			if  (handler != null) {
				handler(value0, value1);
			}
		}
		#endregion

		/// <summary>
		/// When disposing is true, the call goes through the private dispose(); otherwise it calls
		/// killComIfOwner directly. Both paths end in the same release call.
		/// </summary>
		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				this.dispose();
			} else {
				this.killComIfOwner();
			}
		}
		public sealed override void Dispose() {
			this.Dispose(true);
			// Called after the native object has been released, so the runtime will not finalize
			// this instance again.
			GC.SuppressFinalize(this);
		}
	}
	#endregion

}
