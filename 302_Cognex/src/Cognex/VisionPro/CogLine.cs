/*
 * Wraps a native line object in a managed class that exposes it as a shape and an interactive
 * graphic. Members that need the native object reach it through GetOrCreateLineCom, which creates
 * it on first use from the static __factory and throws once __disposed is set. Serialization,
 * cloning and GetImpl all reach the native object that way, and serialization passes the raw
 * pointer to Module1 helpers instead of writing fields itself. The Changed, Dragging and
 * DraggingStopped events each keep their own delegate field, and the Sf constants name the bits a
 * Changed event may carry.
 */
namespace Cognex.VisionPro
{
	[System.Serializable]
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogLine\"]/CONTENT' />")]
	[System.ComponentModel.Editor("Cognex.VisionPro.CogLineEditV2, Cognex.VisionPro.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Class that represents a line.")]
	public partial class CogLine : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, System.ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, Cognex.VisionPro.ICogChangedEvent, Cognex.VisionPro.ICogShape, Cognex.VisionPro.ICogGraphic, Cognex.VisionPro.ICogGraphicInteractive, Cognex.VisionPro.ICogGraphicParentChild
	{
		
		/// <summary>
		/// Throws ObjectDisposedException whenever __disposed is true, even if comPointer still
		/// holds a value. When comPointer is null, a new instance from __factory is cast to the
		/// line interface and given to attachCom, and the method then returns whatever comPointer
		/// holds. A default-constructed CogLine therefore gets its native object only on the first
		/// call here.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
		internal virtual unsafe global::ICogLine_Disp* GetOrCreateLineCom ()
		{
			if (__disposed)
				throw new System.ObjectDisposedException ("CogLine");
			if (comPointer == null)
				attachCom ((global::ICogLine_Disp*) __factory.CreateInstance ());
			return comPointer;
		}
		
		/// <summary>
		/// Deserialization constructor, the signature the formatter looks for on ISerializable
		/// types. It forces a fresh native object through GetOrCreateLineCom and passes that
		/// pointer with info and context to Module1.bdq, while GetObjectData uses Module1.bdp.
		/// </summary>
		private unsafe CogLine (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			global::Module1.bdq ((global::IUnknown *)this.GetOrCreateLineCom(), info, context);
			// Keeps this instance reachable until the native call has returned, so the garbage
			// collector cannot finalize it while only the raw pointer is in use.
			System.GC.KeepAlive (this);
		}
		
		/// <summary>
		/// Lets code that already holds a native pointer obtain a managed CogLine for it.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
		protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator 
		{
			public virtual System.IntPtr CreateInstance (System.IntPtr impl)
			{
				// Wraps impl in a new CogLine through the IntPtr constructor and returns a
				// GCHandle to it as an IntPtr. The handle keeps the wrapper alive until whoever
				// receives it frees the handle, and each call yields a new wrapper and a new
				// handle.
				return ((System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc (new CogLine(impl))));
			}
		}
		
		/// <summary>
		/// Change bits are single powers of two so several can share one mask. For example, a
		/// Changed event whose mask is SfColor | SfVisible carries 4 + 2 = 6, and (mask &amp;
		/// SfColor) != 0 picks out the Color change. This bit is 2^18, just above the 2^0 to 2^17
		/// range of the other low constants.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by EnclosingRectangle may have changed.")]
		public const long SfEnclosingRectangle = 262144L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by SelectedSpaceName may have changed.")]
		public const long SfSelectedSpaceName = 1L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by Visible may have changed.")]
		public const long SfVisible = 2L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by Color may have changed.")]
		public const long SfColor = 4L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by LineStyle may have changed.")]
		public const long SfLineStyle = 8L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by LineWidthInScreenPixels may have changed.")]
		public const long SfLineWidthInScreenPixels = 16L;
		
		/// <summary>
		/// Has the same value, 2^32, as SfGraphicDOFEnable, the first of the bits from 2^32 upward.
		/// No constant here uses the bits from 2^19 to 2^31.
		/// </summary>
		private const long Sf0 = 4294967296L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by Interactive may have changed.")]
		public const long SfInteractive = 32L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by TipText may have changed.")]
		public const long SfTipText = 64L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by Selected may have changed.")]
		public const long SfSelected = 128L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by SelectedColor may have changed.")]
		public const long SfSelectedColor = 256L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by SelectedLineStyle may have changed.")]
		public const long SfSelectedLineStyle = 512L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by SelectedLineWidthInScreenPixels may have changed.")]
		public const long SfSelectedLineWidthInScreenPixels = 1024L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by DragColor may have changed.")]
		public const long SfDragColor = 2048L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by DragLineStyle may have changed.")]
		public const long SfDragLineStyle = 4096L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by DragLineWidthInScreenPixels may have changed.")]
		public const long SfDragLineWidthInScreenPixels = 8192L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by MouseCursor may have changed.")]
		public const long SfMouseCursor = 16384L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by GraphicDOFEnableBase may have changed.")]
		public const long SfGraphicDOFEnableBase = 32768L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by Parent may have changed.")]
		public const long SfParent = 65536L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by Children may have changed.")]
		public const long SfChildren = 131072L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by GraphicDOFEnable may have changed.")]
		public const long SfGraphicDOFEnable = 4294967296L;
		
		/// <summary>
		/// SfX, SfY, SfRotation and SfAdornment keep doubling from 2^33 to 2^36, values that need
		/// long rather than int.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by X may have changed.")]
		public const long SfX = 8589934592L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by Y may have changed.")]
		public const long SfY = 17179869184L;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by Rotation may have changed.")]
		public const long SfRotation = 34359738368L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value ret" +
			"urned by Adornment may have changed.")]
		public const long SfAdornment = 68719476736L;
		
		private static long forceInit;
		
		/// <summary>
		/// Creates no native object; the first GetOrCreateLineCom call does that.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public CogLine ()
		{}
		
		/// <summary>
		/// Attaches an existing native pointer through SetImpl instead of letting the factory
		/// create one; CreatorClass builds its wrappers with this constructor.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public CogLine (System.IntPtr impl)
		{
			this.SetImpl (impl);
		}
		
		/// <summary>
		/// Returns the native pointer as an IntPtr through GetOrCreateLineCom. Asking a new
		/// instance for it therefore creates the native object, and asking a disposed one throws
		/// ObjectDisposedException.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
		unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl ()
		{
			System.IntPtr ret;
			ret = ((System.IntPtr)(this.GetOrCreateLineCom()));
			return ret;
		}

		/// <summary>
		/// Reached from Dispose(true); it calls csg and nothing else.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object afte" +
			"r it has been disposed.")]
		private void MyDispose ()
		{
			this.csg ();
		}
		
		/// <summary>
		/// Explicit ISerializable entry point that forwards to the protected virtual overload, so
		/// derived classes can extend serialization by overriding that overload.
		/// </summary>
		void System.Runtime.Serialization.ISerializable.GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData (info, context);
		}
		
		/// <summary>
		/// Serializes by passing the native pointer with info and context to Module1.bdp; this
		/// method adds no values to info itself. Calling it on a disposed instance throws, because
		/// the pointer comes from GetOrCreateLineCom.
		/// </summary>
		protected virtual unsafe void GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			global::Module1.bdp ((global::IUnknown *)this.GetOrCreateLineCom(), info, context);
			// Clears HasChanged only when the context includes the Persistence state. A context of
			// Clone alone leaves the flag as it was, while one of All clears it.
			if ((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) != 0)
				((Cognex.VisionPro.Implementation.ICogHasChanged)(this)).HasChanged = false;
			// Keeps this instance alive until after the native call, for the same reason as in the
			// deserialization constructor.
			System.GC.KeepAlive (this);
		}

		/// <summary>
		/// Explicit ICloneable member that forwards to the protected virtual Clone, so an override
		/// in a derived class is what callers of ICloneable.Clone get.
		/// </summary>
		System.Object System.ICloneable.Clone ()
		{
			return this.Clone ();
		}

		/// <summary>
		/// Builds the copy by passing this instance to a CogLine constructor that takes a CogLine.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone " +
			"should override this method; other clients who wish to clone this instance should" +
			" call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual System.Object Clone ()
		{
			return new CogLine (this);
		}

		/// <summary>
		/// Synchronized on a static method locks on the CogLine type, so concurrent first calls
		/// build a single StateFlagsCollection. After that, every instance gets the same cached
		/// collection built from typeof(CogLine).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private static Cognex.VisionPro.StateFlagsCollection getStateFlags()
		{
			if (Cognex.VisionPro.CogLine._stateFlags == null)
				Cognex.VisionPro.CogLine._stateFlags = new Cognex.VisionPro.StateFlagsCollection (typeof (CogLine));
			return Cognex.VisionPro.CogLine._stateFlags;
		}
		
		private static Cognex.VisionPro.StateFlagsCollection _stateFlags;
		
		/// <summary>
		/// Explicit ICogChangedEvent member that returns the per-type collection from getStateFlags
		/// rather than one per instance.
		/// </summary>
		Cognex.VisionPro.StateFlagsCollection Cognex.VisionPro.ICogChangedEvent.StateFlags
		{
			get
			{
				return Cognex.VisionPro.CogLine.getStateFlags();
			}
		}

		/// <summary>
		/// Marked NonSerialized because a raw native pointer cannot be carried into another
		/// process; state travels through Module1 instead, and the deserialization constructor
		/// makes a fresh native object. A null value is what makes GetOrCreateLineCom create one.
		/// </summary>
		[System.NonSerialized]
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
		protected unsafe global::ICogLine_Disp* comPointer;
		/// <summary>
		/// Tested by GetOrCreateLineCom; while true, that method throws instead of returning or
		/// creating a native object.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
		protected bool __disposed;
		
		/// <summary>
		/// Shared by all CogLine instances; GetOrCreateLineCom calls its CreateInstance whenever an
		/// instance has no native object yet.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
		protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
		
		/// <summary>
		/// Declared with the interface that CreatorClass implements.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
		protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

		/// <summary>
		/// Backing delegates for the three events. Each stays null until a handler is added, and
		/// the raise methods test for that.
		/// </summary>
		private Cognex.VisionPro.CogChangedEventHandler changedHandler;
		private Cognex.VisionPro.CogDraggingEventHandler draggingHandler;
		private Cognex.VisionPro.CogDraggingStoppedEventHandler draggingStoppedHandler;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event Cognex.VisionPro.CogChangedEventHandler Changed
		{
			// Synchronized on an instance accessor locks on this object, so concurrent add and
			// remove calls cannot lose a handler while Combine or Remove rebuilds the delegate.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{ changedHandler = (Cognex.VisionPro.CogChangedEventHandler) global::System.Delegate.Combine (changedHandler,value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{ changedHandler = (Cognex.VisionPro.CogChangedEventHandler) global::System.Delegate.Remove (changedHandler,value); }
		}
		
		[System.Runtime.CompilerServices.SpecialName()]
		protected virtual void raise_Changed(System.Object value0, Cognex.VisionPro.CogChangedEventArgs value1)
		{
			Cognex.VisionPro.CogChangedEventHandler handler = changedHandler;
			if (handler != null)
				handler(value0, value1);
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when an interactive graphic is being dragged.")]
		public virtual event Cognex.VisionPro.CogDraggingEventHandler Dragging
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{ draggingHandler = (Cognex.VisionPro.CogDraggingEventHandler) global::System.Delegate.Combine (draggingHandler,value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{ draggingHandler = (Cognex.VisionPro.CogDraggingEventHandler) global::System.Delegate.Remove (draggingHandler,value); }
		}
		
		
		[System.Runtime.CompilerServices.SpecialName()]
		protected virtual void raise_Dragging(System.Object value0, Cognex.VisionPro.CogDraggingEventArgs value1)
		{
			Cognex.VisionPro.CogDraggingEventHandler handler = draggingHandler;
			if (handler != null)
				handler(value0, value1);
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs after the drag operation of an interactive graphic is complete.")]
		public virtual event Cognex.VisionPro.CogDraggingStoppedEventHandler DraggingStopped
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{ draggingStoppedHandler = (Cognex.VisionPro.CogDraggingStoppedEventHandler) global::System.Delegate.Combine (draggingStoppedHandler,value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{ draggingStoppedHandler = (Cognex.VisionPro.CogDraggingStoppedEventHandler) global::System.Delegate.Remove (draggingStoppedHandler,value); }
		}
		
		[System.Runtime.CompilerServices.SpecialName()]
		protected virtual void raise_DraggingStopped(System.Object value0, Cognex.VisionPro.CogDraggingEventArgs value1)
		{
			Cognex.VisionPro.CogDraggingStoppedEventHandler handler = draggingStoppedHandler;
			if (handler != null)
				handler(value0, value1);
		}

		/// <summary>
		/// Dispose() passes true, which goes through MyDispose. With false, csg is called directly
		/// and base.Finalize runs in a finally block, so base finalization happens even if csg
		/// throws. HandleProcessCorruptedStateExceptions lets that finally block also run for
		/// corrupted-state exceptions raised inside csg.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose ([System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
		{
			if (A_0) {
				this.MyDispose ();
			} else {
				try { this.csg (); }
				finally { base.Finalize (); }
			}
		}

		/// <summary>
		/// Sealed, so derived classes change cleanup through Dispose(bool) instead.
		/// SuppressFinalize after the true call stops the runtime from also running the finalizer
		/// for this object.
		/// </summary>
		public override sealed void Dispose ()
		{
			this.Dispose (true);
			System.GC.SuppressFinalize (this);
		}
	}
}
