/*
 * Wraps a native shape-model circle in a managed class that implements the shape, graphic and
 * change-notification interfaces. The native pointer is either created lazily through the shared
 * static factory the first time GetComPointer runs, or adopted from an existing pointer by the
 * IntPtr constructor. Serialization, deserialization and GetImpl all reach the native object
 * through GetComPointer, so they throw ObjectDisposedException once the object is disposed. Both
 * disposal paths end in cuk. The Changed, Dragging and DraggingStopped events keep their handlers
 * in private delegate fields, and subscribing or unsubscribing takes the instance lock.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.Serialization;
	using System.Runtime.InteropServices;

	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	
	[Serializable, CogDocSummaryAttribute("This shape model object can only be created using the MakeShapeModel method of CogCircle.")]
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\u0022ICogShapeModel\u0022]/CONTENT' />")]
	public unsafe partial class CogShapeModelCircle : CogObjectBase, IDaltaVanInternal, IDisposable, ICogShapeModel, ICogModelFeature, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild
	{
		/// <summary>
		/// One factory is shared by every instance, and GetComPointer uses it to create a native
		/// object when an instance has none yet.
		/// </summary>
		[CogDocNone]
		protected static ccComFactory __factory;
		/// <summary>
		/// The raw pointer is marked NonSerialized, so serialization does not copy it; native state
		/// is written and read through GetObjectData and the deserialization constructor instead.
		/// </summary>
		[NonSerialized]
		[CogDocNone]
		protected ICogShapeModelCircle_Disp* comPointer;
		/// <summary>
		/// GetComPointer checks this flag before it touches or creates the pointer.
		/// </summary>
		[CogDocNone]
		protected bool __disposed;

		[CogDocNone]
		protected static ICogComanagedCreator Creator;

		/// <summary>
		/// The Sf constants are single-bit masks that are combined into a Changed event's flags.
		/// For example, a change that may affect both CenterX and Radius would carry 8589934592 +
		/// 34359738368 = 42949672960.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PolarityAdornment may have changed.")]
		public const long SfPolarityAdornment = 33554432L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SubFeatureCount may have changed.")]
		public const long SfSubFeatureCount = 67108864L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Weight may have changed.")]
		public const long SfWeight = 8388608L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Polarity may have changed.")]
		public const long SfPolarity = 16777216L;

		/// <summary>
		/// Created on first request by getStateFlags and then shared by every instance.
		/// </summary>
		private static StateFlagsCollection _stateFlags;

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
		/// This has the same value as SfGraphicDOFEnable, bit 32.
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

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CreateRLE may have changed.")]
		public const long SfCreateRLE = 524288L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnable may have changed.")]
		public const long SfGraphicDOFEnable = 4294967296L;

		/// <summary>
		/// The circle-specific flags use bits 33 to 37, above the 32-bit range used by the other
		/// flags.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterX may have changed.")]
		public const long SfCenterX = 8589934592L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterY may have changed.")]
		public const long SfCenterY = 17179869184L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Radius may have changed.")]
		public const long SfRadius = 34359738368L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Area may have changed.")]
		public const long SfArea = 68719476736L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Perimeter may have changed.")]
		public const long SfPerimeter = 137438953472L;

		private static long forceInit;
		/// <summary>
		/// These backing delegates hold the subscribers of the three public events and are read
		/// once per raise.
		/// </summary>
		private CogChangedEventHandler Changed_;
		private CogDraggingEventHandler Dragging_;
		private CogDraggingStoppedEventHandler DraggingStopped_;

		/// <summary>
		/// Returns the native pointer and creates it through the factory if it is still null, so a
		/// default-constructed instance gets a native object the first time anything needs it. The
		/// disposed check comes first, so a disposed instance never creates a new native object.
		/// </summary>
		[CogDocNone]
		internal virtual ICogShapeModelCircle_Disp* GetComPointer()
		{
			if (__disposed)
			{
				throw new ObjectDisposedException("CogShapeModelCircle");
			}
			if (null == comPointer)
			{
				attachCom((ICogShapeModelCircle_Disp*)(void*)__factory.CreateInstance());
			}
			return comPointer;
		}

		/// <summary>
		/// This deserialization constructor calls GetComPointer, which creates a fresh native
		/// object, and then hands that object, the info and the context to Module1.bdq.
		/// GC.KeepAlive keeps this instance reachable until the native call returns.
		/// </summary>
		private CogShapeModelCircle(SerializationInfo info, StreamingContext context)
		{
			Module1.bdq((IUnknown*)(void*)GetComPointer(), info, context);
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// No native object is created here; creation waits for the first call to GetComPointer.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogShapeModelCircle()
		{
		}

		/// <summary>
		/// Adopts an existing native pointer through SetImpl instead of creating one lazily.
		/// CreatorClass uses this constructor.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogShapeModelCircle(IntPtr impl)
		{
			SetImpl(impl);
		}

		/// <summary>
		/// Hands the pointer out as an IntPtr and creates the native object first if it does not
		/// exist yet.
		/// </summary>
		[CogDocNone]
		IntPtr IDaltaVanInternal.GetImpl()
		{
			return new IntPtr(GetComPointer());
		}

		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void __Dispose()
		{
			cuk();
		}

		/// <summary>
		/// The explicit interface member forwards to the protected virtual method so that derived
		/// classes can override serialization.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		/// <summary>
		/// Module1.bdp receives the native pointer together with the info and context. HasChanged
		/// is cleared only when the context includes the Persistence bit, so a Clone or
		/// CrossProcess context on its own leaves it as it was.
		/// </summary>
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Module1.bdp((IUnknown*)(void*)GetComPointer(), info, context);
			if ((context.State & StreamingContextStates.Persistence) != 0)
			{
				((ICogHasChanged)this).HasChanged = false;
			}
			global::System.GC.KeepAlive(this);
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Builds a new instance from this one by using the constructor overload that takes a
		/// CogShapeModelCircle.
		/// </summary>
		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			return new CogShapeModelCircle(this);
		}

		/// <summary>
		/// Synchronized on a static method locks on the type, so the null check and the creation
		/// happen together and concurrent first callers all get the same collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if (null == _stateFlags)
			{
				_stateFlags = new StateFlagsCollection(typeof(CogShapeModelCircle));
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
		/// Add and remove lock on the instance, so concurrent subscribers do not lose each other's
		/// updates to the combined delegate.
		/// </summary>
		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				Changed_ = (CogChangedEventHandler)global::System.Delegate.Combine(Changed_, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				Changed_ = (CogChangedEventHandler)global::System.Delegate.Remove(Changed_, value);
			}
		}

		/// <summary>
		/// The handler is copied to a local first, so a concurrent remove between the null check
		/// and the call cannot turn the delegate null mid-raise. With no subscribers, nothing
		/// happens.
		/// </summary>
		[SpecialName]
		protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
		{
			CogChangedEventHandler cogChangedEventHandler = Changed_;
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
				Dragging_ = (CogDraggingEventHandler)global::System.Delegate.Combine(Dragging_, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				Dragging_ = (CogDraggingEventHandler)global::System.Delegate.Remove(Dragging_, value);
			}
		}

		/// <summary>
		/// Uses the same local-copy pattern as raise_Changed, so an unsubscribe on another thread
		/// cannot cause a null invocation.
		/// </summary>
		[SpecialName]
		protected virtual void raise_Dragging(object value0, CogDraggingEventArgs value1)
		{
			CogDraggingEventHandler draggingEventHandler = Dragging_;
			if (draggingEventHandler != null)
			{
				draggingEventHandler(value0, value1);
			}
		}

		[CogDocSummary("Occurs after the drag operation of an interactive graphic is complete.")]
		public virtual event CogDraggingStoppedEventHandler DraggingStopped
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				DraggingStopped_ = (CogDraggingStoppedEventHandler)global::System.Delegate.Combine(DraggingStopped_, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				DraggingStopped_ = (CogDraggingStoppedEventHandler)global::System.Delegate.Remove(DraggingStopped_, value);
			}
		}

		/// <summary>
		/// Takes CogDraggingEventArgs even though the handler type is
		/// CogDraggingStoppedEventHandler, and passes both arguments through unchanged.
		/// </summary>
		[SpecialName]
		protected virtual void raise_DraggingStopped(object value0, CogDraggingEventArgs value1)
		{
			CogDraggingStoppedEventHandler draggingStoppedEventHandler = DraggingStopped_;
			if (draggingStoppedEventHandler != null)
			{
				draggingStoppedEventHandler(value0, value1);
			}
		}

		/// <summary>
		/// When disposing is true, the call goes through __Dispose. When it is false, cuk is called
		/// directly. Either way, cuk is what runs.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				__Dispose();
				return;
			}
			cuk();
		}

		/// <summary>
		/// Suppressing finalization after Dispose(true) keeps cuk from being reached a second time
		/// through a finalizer.
		/// </summary>
		public sealed override void Dispose()
		{
			Dispose(true);
			global::System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Implements ICogComanagedCreator so that managed wrappers can be built around native
		/// pointers.
		/// </summary>
		[CogDocNone]
		protected class CreatorClass : ICogComanagedCreator
		{
			/// <summary>
			/// Wraps the pointer in a new managed instance and returns a GCHandle to it as an
			/// IntPtr. The handle keeps the instance rooted until whoever receives it calls Free.
			/// </summary>
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				return (IntPtr)GCHandle.Alloc(new CogShapeModelCircle(impl));
			}
		}
	}
}
