/*
 * Wraps a native point marker graphic, reached through a raw ICogPointMarker_Disp pointer, in a
 * managed class. The native object is created lazily: GetComPointer builds it through the static
 * factory on first use, unless a pointer was handed in through the IntPtr constructor.
 * Serialization, GetImpl and the deserialization constructor all go through GetComPointer, so each
 * of them can trigger that creation. Change notification uses the long Sf bit constants, and
 * disposal and finalization both end in __iFinalize.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Resources;
using System.Drawing;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;


using __Cog = global::Cognex.VisionPro;
using __Int = global::Cognex.VisionPro.Implementation;
using __Itn = global::Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro
{
	#region CogPointMarker

	/// <summary>
	/// Class <c><see cref="CogPointMarker">CogPointMarker</see></c> implements the V9 point marker interface.
	/// </summary>
	/// <TYPE>class</TYPE>
	/// <ALSO>Refer to:<br />
	/// <c><see cref="Cognex.VisionPro.CogCircleMarker">CogCircleMarker</see></c>,
	/// <c><see cref="Cognex.VisionPro.CogCompositeMarker">CogCompositeMarker</see></c>,
	/// <c><see cref="Cognex.VisionPro.CogCrossMarker">CogCrossMarker</see></c>,
	/// <c><see cref="Cognex.VisionPro.CogCustomMarker">CogCustomMarker</see></c> and
	/// <c><see cref="Cognex.VisionPro.CogPointMarker">CogPointMarker</see></c>.
	/// </ALSO>
	[Serializable]
	[__Itn::CogDocSummaryAttribute("Class that represents a graphical point marker.")]
	[__Itn::CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogPointMarker\"]/CONTENT' />")]
	public partial class CogPointMarker : __Int::CogObjectBase, __Itn::IDaltaVanInternal, IDisposable, ICloneable, ISerializable, __Int::ICogHasChanged, ICogChangedEvent, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild
	{
		#region Private members

		/// <summary>
		/// Static factory shared by every instance; GetComPointer calls its CreateInstance when an
		/// instance has no native object yet.
		/// </summary>
		[__Itn::CogDocNoneAttribute()]
		protected static new __Itn::ccComFactory __factory;
		/// <summary>
		/// Marked NonSerialized because a raw native address means nothing after deserialization;
		/// state crosses the serializer through GetObjectData and the serialization constructor
		/// instead.
		/// </summary>
		[__Itn::CogDocNoneAttribute()]
		[NonSerialized()]
		protected unsafe new global::ICogPointMarker_Disp* ComPointer;
		/// <summary>
		/// When true, GetComPointer throws ObjectDisposedException, which also blocks GetImpl,
		/// GetObjectData and the serialization constructor.
		/// </summary>
		[__Itn::CogDocNoneAttribute()]
		protected bool __disposed = false;
		/// <summary>
		/// Static creator slot typed to the same interface that the nested CreatorClass implements.
		/// </summary>
		[__Itn::CogDocNoneAttribute()]
		protected static __Itn::ICogComanagedCreator Creator;

		/// <summary>
		/// Central accessor for the native object, used by every method here that needs it.
		/// </summary>
		[__Itn::CogDocNoneAttribute()]
		internal virtual unsafe global::ICogPointMarker_Disp* GetComPointer()
		{
		// The disposed check comes first, so a disposed wrapper never silently creates a new
		// native object.
		if (__disposed) throw new ObjectDisposedException("CogPointMarker");
		// The default constructor leaves ComPointer null, so the first call creates the native
		// instance and hands it to attachCom. Later calls return the same pointer.
		if (ComPointer == null)
		attachCom((global::ICogPointMarker_Disp*)__factory.CreateInstance());
		return ComPointer;
		}

		/// <summary>
		/// Deserialization constructor. It first forces a fresh native object through
		/// GetComPointer, then passes that pointer with the serialized info and context to
		/// Module1.bdq.
		/// </summary>
		private unsafe CogPointMarker(SerializationInfo info, StreamingContext context)
		{
		  	global::Module1.bdq((global::IUnknown*)GetComPointer(), info, context);
		  	// Keeps this wrapper reachable until the native call above has returned, so the
		  	// garbage collector cannot reclaim it while its raw pointer is still in use.
		  	GC.KeepAlive(this);
		}

		#endregion

		#region Constructors / Destructors

		/// <summary>
		/// Creates nothing native yet; the native object appears on the first GetComPointer call.
		/// </summary>
		[__Itn::CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public CogPointMarker()
		{
		}

		/// <summary>
		/// Wraps an existing native object given as a raw pointer, through SetImpl. CreatorClass
		/// uses this path.
		/// </summary>
		[__Itn::CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public CogPointMarker(System.IntPtr impl)
		{
			SetImpl(impl);
		}

		#endregion

		#region IDaltaVanInternal members
			
		/// <summary>
		/// Exposes the native pointer as an IntPtr, creating the object first if none exists yet.
		/// It throws after disposal.
		/// </summary>
		[__Itn::CogDocNoneAttribute()]
		unsafe IntPtr __Itn::IDaltaVanInternal.GetImpl()
		{
 			System.IntPtr ret = new System.IntPtr(GetComPointer());
 			return ret; 
		}

		#endregion

		#region Methods
		
		/// <summary>
		/// Explicit disposal shares its cleanup with finalization by delegating to __iFinalize.
		/// </summary>
		[__Itn::CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void __iDispose()
		{
			__iFinalize();
		}

		#endregion

		#region ISerializable Members
		/// <summary>
		/// The explicit interface entry forwards to the protected virtual overload, so derived
		/// classes can extend serialization by overriding it.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The native state is written into info through Module1.bdp, using the lazily created
			// pointer.
			global::Module1.bdp((global::IUnknown*)GetComPointer(), info, context);
			// HasChanged is cleared only when the context includes the Persistence flag. For
			// example, a context of Clone alone leaves the flag as it was, while Persistence or
			// File clears it.
			if((context.State & StreamingContextStates.Persistence) != 0)
				((__Int::ICogHasChanged)this).HasChanged = false;
			GC.KeepAlive(this);
		}
		#endregion

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Delegates to the constructor that takes an existing CogPointMarker, so overrides in
		/// derived classes control what ICloneable.Clone returns.
		/// </summary>
		[__Itn::CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			return new CogPointMarker(this);
		}

		#endregion

		#region ICogChangedEvent

		/// <summary>
		/// Cached per type and shared by all instances, filled on the first request.
		/// </summary>
		private static StateFlagsCollection _stateFlags = null;

		/// <summary>
		/// Synchronized on a static method locks on the type, so two threads asking at once still
		/// build only one StateFlagsCollection.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if( _stateFlags == null ) {
				_stateFlags = new StateFlagsCollection(typeof(CogPointMarker));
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
		
		/// <summary>
		/// Each Sf constant is a separate power of two, so several can be combined and tested in
		/// one long. This one is 2^18, and the low group runs from SfSelectedSpaceName = 2^0 up to
		/// it.
		/// </summary>
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by EnclosingRectangle may have changed.")]
		public const long SfEnclosingRectangle = 262144;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName may have changed.")]
		public const long SfSelectedSpaceName = 1;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Visible may have changed.")]
		public const long SfVisible = 2;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Color may have changed.")]
		public const long SfColor = 4;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LineStyle may have changed.")]
		public const long SfLineStyle = 8;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LineWidthInScreenPixels may have changed.")]
		public const long SfLineWidthInScreenPixels = 16;
		private const long Sf0 = 4294967296;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Interactive may have changed.")]
		public const long SfInteractive = 32;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TipText may have changed.")]
		public const long SfTipText = 64;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Selected may have changed.")]
		public const long SfSelected = 128;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedColor may have changed.")]
		public const long SfSelectedColor = 256;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineStyle may have changed.")]
		public const long SfSelectedLineStyle = 512;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineWidthInScreenPixels may have changed.")]
		public const long SfSelectedLineWidthInScreenPixels = 1024;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by DragColor may have changed.")]
		public const long SfDragColor = 2048;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineStyle may have changed.")]
		public const long SfDragLineStyle = 4096;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineWidthInScreenPixels may have changed.")]
		public const long SfDragLineWidthInScreenPixels = 8192;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by MouseCursor may have changed.")]
		public const long SfMouseCursor = 16384;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnableBase may have changed.")]
		public const long SfGraphicDOFEnableBase = 32768;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Parent may have changed.")]
		public const long SfParent = 65536;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Children may have changed.")]
		public const long SfChildren = 131072;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnable may have changed.")]
		public const long SfGraphicDOFEnable = 4294967296;
		/// <summary>
		/// The point-specific flags start at 2^33 and need a long, because they lie beyond 32 bits.
		/// For example, SfX | SfY = 8589934592 + 17179869184 = 25769803776, and (flags &amp; SfX)
		/// != 0 tests for an X change.
		/// </summary>
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by X may have changed.")]
		public const long SfX = 8589934592;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Y may have changed.")]
		public const long SfY = 17179869184;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Rotation may have changed.")]
		public const long SfRotation = 34359738368;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SizeInScreenPixels may have changed.")]
		public const long SfSizeInScreenPixels = 68719476736;
		[__Itn::CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicType may have changed.")]
		public const long SfGraphicType = 137438953472;

		#endregion

		/**<summary>
		Occurs when one or more parts of the object's state may have changed.
		</summary>
		**<operator for="CogPointMarker" name="+,-" publicEvent="Changed">
		Occurs when one or more parts of the object's state may have changed.
		</operator>**/
		[__Itn::CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed;

		/**<summary>
		Occurs when an interactive graphic is being dragged.
		</summary>
		**<operator for="CogPointMarker" name="+,-" publicEvent="Dragging">
		Occurs when an interactive graphic is being dragged.
		</operator>**/
		[__Itn::CogDocSummaryAttribute("Occurs when an interactive graphic is being dragged.")]
		public virtual event CogDraggingEventHandler Dragging;

		/**<summary>
		Occurs after the drag operation of an interactive graphic is complete.
		</summary>
		**<operator for="CogPointMarker" name="+,-" publicEvent="DraggingStopped">
		Occurs after the drag operation of an interactive graphic is complete.
		</operator>**/
		[__Itn::CogDocSummaryAttribute("Occurs after the drag operation of an interactive graphic is complete.")]
		public virtual event CogDraggingStoppedEventHandler DraggingStopped;

		/// <summary>
		/// Copies the delegate into a local before the null check. If another thread removes the
		/// last handler in between, the call then uses the copy instead of throwing
		/// NullReferenceException.
		/// </summary>
		protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
		{
			CogChangedEventHandler localHandler;
			localHandler = Changed;
			if(localHandler != null) 
				localHandler(value0, value1);
		}

		/// <summary>
		/// Same copy-then-check pattern as raise_Changed, applied to the Dragging event.
		/// </summary>
		protected virtual void raise_Dragging(object value0, CogDraggingEventArgs value1)
		{
			CogDraggingEventHandler localHandler;
			localHandler = Dragging;
			if(localHandler != null) 
				localHandler(value0, value1);
		}

		/// <summary>
		/// Same pattern for DraggingStopped; the handler receives the CogDraggingEventArgs passed
		/// in.
		/// </summary>
		protected virtual void raise_DraggingStopped(object value0, CogDraggingEventArgs value1)
		{
			CogDraggingStoppedEventHandler localHandler;
			localHandler = DraggingStopped;
			if(localHandler != null) 
				localHandler(value0, value1);
		}

		private static long forceInit;
		
		/// <summary>
		/// Standard dispose pattern: disposing is true from Dispose() and false from the
		/// finalization path. Both branches end in __iFinalize.
		/// </summary>
		[__Itn::CogDocNoneAttribute()]
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing)
				__iDispose();
			else
			{
				__iFinalize();
			}
		}
		#region Dispose / Finalizer
		/// <summary><see cref="CogPointMarker.Dispose">B:Cognex.VisionPro.CogPointMarker.Dispose</see>() 
		/// calls the C++ destructor to release all resources used.
		/// Do not attempt to access an object after it has been disposed. Normally you do not need to
		/// call this yourself, unless you must guarantee immediate release of system resources.
		/// Most users can safely wait for this to be taken care of by the garbage collection process.
		/// It is safe to call Dispose more than once.  Do not attempt to make any calls on
		/// an object once it has been disposed.
		/// </summary>
		public sealed override void Dispose()
		{
			// Runs the explicit-dispose branch first, then suppresses finalization so the cleanup
			// is not run a second time by the garbage collector.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
		#region CreatorClass Support

		/// <summary>
		/// Lets native code obtain a managed wrapper for a native point marker it already holds.
		/// </summary>
		[__Itn::CogDocNoneAttribute()]
		protected class CreatorClass : __Itn::ICogComanagedCreator
		{
			/// <summary>Object allocation method.
			/// </summary>
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				// Wraps the given native pointer without creating a new native object.
				CogPointMarker netObj = new CogPointMarker(impl);
				// A normal GCHandle keeps the wrapper alive even with no managed references. The
				// returned IntPtr is that handle, and the wrapper stays in memory until whoever
				// holds it calls Free.
				GCHandle g = GCHandle.Alloc(netObj);
				return ((IntPtr)g);
			}
		}
		#endregion
	}

	#endregion
}
