namespace Cognex.VisionPro.Implementation.Internal
{
	using System;
	using System.Runtime.Serialization;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;

	/// <summary>
	/// This shape model object can only be created using the 
	/// <see cref="Cognex.VisionPro.CogLine.MakeShapeModel"/> 
	/// method of CogLine.
	/// </summary>
	/// <remarks>
	/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogShapeModel"]/CONTENT' />
	/// </remarks>
	[Serializable()]
	public partial class CogShapeModelLine : Cognex.VisionPro.Implementation.CogObjectBase,
		Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal,
		System.IDisposable,
		Cognex.VisionPro.ICogShapeModel,
		Cognex.VisionPro.ICogModelFeature,
		System.ICloneable,
		System.Runtime.Serialization.ISerializable,
		Cognex.VisionPro.Implementation.ICogHasChanged,
		Cognex.VisionPro.ICogChangedEvent,
		Cognex.VisionPro.ICogShape,
		Cognex.VisionPro.ICogGraphic,
		Cognex.VisionPro.ICogGraphicInteractive,
		Cognex.VisionPro.ICogGraphicParentChild
	{
		/// <summary>
		/// The native pointer is not serialized. After deserialization this field starts null and
		/// _com fills it.
		/// </summary>
		[NonSerialized(), CogDocNone()] protected unsafe global::ICogShapeModelLine_Disp* __com;
		/// <summary>
		/// Once this is true, _com throws ObjectDisposedException instead of reaching or recreating
		/// the native object.
		/// </summary>
		[CogDocNone()] protected bool __disposed;
		/// <summary>
		/// Shared by all instances. _com uses it to create a native object while __com is null.
		/// </summary>
		[CogDocNone()] protected static ccComFactory __factory;
		/// <summary>
		/// A single shared creator, used to wrap an existing native pointer in a new managed
		/// CogShapeModelLine.
		/// </summary>
		[CogDocNone()] static protected ICogComanagedCreator Creator = new CreatorClass();

		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogShapeModel.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogShapeModel.PolarityAdornment"/> may have changed.
		/// </summary>
		public const long SfPolarityAdornment = 0x2000000L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogShapeModel.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogShapeModel.SubFeatureCount"/> may have changed.
		/// </summary>
		public const long SfSubFeatureCount = 0x4000000L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogShapeModel.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogShapeModel.Weight"/> may have changed.
		/// </summary>
		public const long SfWeight = 0x800000L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogShapeModel.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogShapeModel.Polarity"/> may have changed.
		/// </summary>
		public const long SfPolarity = 0x1000000L;

		/// <summary>
		/// Built on first request by getStateFlags and then shared by every instance of the type.
		/// </summary>
		private static Cognex.VisionPro.StateFlagsCollection _stateFlags;

		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogShape.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogShape.EnclosingRectangle"/> may have changed.
		/// </summary>
		public const long SfEnclosingRectangle = 0x40000L;

		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.SelectedSpaceName"/> may have changed.
		/// </summary>
		public const long SfSelectedSpaceName = 0x1L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.Visible"/> may have changed.
		/// </summary>
		public const long SfVisible = 0x2L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.Color"/> may have changed.
		/// </summary>
		public const long SfColor = 0x4L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.LineStyle"/> may have changed.
		/// </summary>
		public const long SfLineStyle = 0x8L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.LineWidthInScreenPixels"/> may have changed.
		/// </summary>
		public const long SfLineWidthInScreenPixels = 0x10L;
		/// <summary>
		/// 0x100000000 is 1L &lt;&lt; 32, the same bit as SfGraphicDOFEnable. Bits this high need a
		/// long.
		/// </summary>
		private const long Sf0 = 0x100000000;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.Interactive"/> may have changed.
		/// </summary>
		public const long SfInteractive = 0x20L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.TipText"/> may have changed.
		/// </summary>
		public const long SfTipText = 0x40L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.Selected"/> may have changed.
		/// </summary>
		public const long SfSelected = 0x80L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.SelectedColor"/> may have changed.
		/// </summary>
		public const long SfSelectedColor = 0x100L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.SelectedLineStyle"/> may have changed.
		/// </summary>
		public const long SfSelectedLineStyle = 0x200L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.SelectedLineWidthInScreenPixels"/> may have changed.
		/// </summary>
		public const long SfSelectedLineWidthInScreenPixels = 0x400L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.DragColor"/> may have changed.
		/// </summary>
		public const long SfDragColor = 0x800L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.DragLineStyle"/> may have changed.
		/// </summary>
		public const long SfDragLineStyle = 0x1000L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.DragLineWidthInScreenPixels"/> may have changed.
		/// </summary>
		public const long SfDragLineWidthInScreenPixels = 0x2000L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.MouseCursor"/> may have changed.
		/// </summary>
		public const long SfMouseCursor = 0x4000L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.GraphicDOFEnableBase"/> may have changed.
		/// </summary>
		public const long SfGraphicDOFEnableBase = 0x8000L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphicParentChild.Parent"/> may have changed.
		/// </summary>
		public const long SfParent = 0x10000L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphicParentChild.Children"/> may have changed.
		/// </summary>
		public const long SfChildren = 0x20000L;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by <see cref="Cognex.VisionPro.ICogGraphic.GraphicDOFEnable"/> may have changed.
		/// </summary>
		public const long SfGraphicDOFEnable = 0x100000000;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by X may have changed.
		/// </summary>
		public const long SfX = 0x200000000;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by Y may have changed.
		/// </summary>
		public const long SfY = 0x400000000;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by Rotation may have changed.
		/// </summary>
		public const long SfRotation = 0x800000000;
		/// <summary>
		/// This bit will be set in the EventArgs of a <see cref="Cognex.VisionPro.ICogGraphic.Changed"/>
		/// event every time the value returned by Adornment may have changed.
		/// </summary>
		public const long SfAdornment = 0x1000000000;

		/// <summary>
		/// The value is kept only so that ComSupport.ForceInit runs during type initialization. The
		/// array starts with a version entry and ends with null.
		/// </summary>
		static private long forceInit = Cognex.VisionPro.Internal.ComSupport.ForceInit(new object[] {
			 1,// version
			 null// last one is always null
		});

		#region Constructors / Destructor / Dispose / Clone / ICloneable
		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		public CogShapeModelLine ()
		{ }//end of constructor()

		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		private void disposeCom ()
		{
			releaseCom();
		}//end of disposeCom()

		/// <summary>
		/// Releases all resources used by this object.  Do not attempt to 
		/// access an object after it has been disposed.
		/// </summary>
		/// <overloads><B>Dispose</B>()</overloads>
		/// <param name="disposing">
		/// true if this method was called from user code; false if called by garbage
		/// collector.  You must release your reference to the underlying COM interface
		/// here if the caller is the garbage collector.  Otherwise, you must release
		/// both your reference to the underlying COM interface and all references
		/// you hold to other .NET objects that encapsulate COM interfaces.
		/// </param>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches reach releaseCom. An override should release its other wrapped objects
			// only when disposing is true.
			if (disposing)
				disposeCom();
			else
				releaseCom();
		}//end of Dispose(disposing)

		/// <summary>
		/// Constructs a new instance of this class using com pointer.
		/// </summary>
		public CogShapeModelLine (System.IntPtr impl)
		{
			// Wraps an existing native object. CreatorClass uses this constructor.
			SetImpl (impl);
		}//end of constructor()

		/// <summary>
		/// Constructs an instance of this class from serialized data.
		/// </summary>
		/// <remarks>See CogSerializer.DeepCopyObject</remarks>
		private unsafe CogShapeModelLine (System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
		{
			// __com is null in a fresh deserialized instance, so _com creates the native object
			// before SerializeSignal0 receives it.
			Module1.SerializeSignal0 ((global::IUnknown*)_com(), info, context);
			// Keeps this instance reachable until the native call returns, so finalization cannot
			// release the object during the call.
			GC.KeepAlive (this);
		}//end of constructor(info, context)

		/// <summary>
		/// Always call this method instead of System.Runtime.Serialization.ISerializable.GetObjectData().
		/// </summary>
		/// <remarks>See CogSerializer.DeepCopyObject</remarks>
		protected virtual unsafe void GetObjectData (System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
		{
			Module1.SerializeSignal1 ((global::IUnknown*)_com(), info, context);
			// HasChanged is cleared only when the context includes Persistence. For example, a
			// Clone-only context leaves it unchanged.
			if ((context.State & StreamingContextStates.Persistence) != 0)
				((Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;
			// Holds this instance alive until the native call and the flag update are done.
			GC.KeepAlive (this);
		}//end of GetObjectData(info, context)

		/// <summary>
		/// Returns a deep copy of this class instance.  Derived classes that
		/// implement Clone should override this method; other clients who wish
		/// to clone this instance should call ICloneable.Clone.
		/// <seealso cref="Cognex.VisionPro.CogSerializer.DeepCopyObject"/>
		/// </summary>
		protected virtual object Clone ()
		{
			// The copy is always a CogShapeModelLine. A derived class must override Clone to copy
			// as its own type.
			return new CogShapeModelLine (this);
		}//end of Clone()

		/// <summary>
		/// Forwards to the virtual Clone so that overrides are used.
		/// </summary>
		object ICloneable.Clone ()
		{
			return Clone ();
		}//end of Clone()

		/// <summary>
		/// Always call this method instead of System.Runtime.Serialization.ISerializable.GetObjectData().
		/// </summary>
		/// <remarks>See CogSerializer.DeepCopyObject</remarks>
		void ISerializable.GetObjectData (SerializationInfo info, StreamingContext context)
		{
			// Forwards to the virtual overload so that derived overrides and the HasChanged rule
			// apply.
			this.GetObjectData (info, context);
		}//end of GetObjectData(info, context)

		/// <summary>
		/// Releases all resources used by this object.  Do not attempt to 
		/// access an object after it has been disposed.
		/// </summary>
		/// <overloads><B>Dispose</B>()</overloads>
		public sealed override void Dispose ()
		{
			// If Dispose(true) throws, SuppressFinalize is skipped and the finalizer can still
			// release the native object.
			Dispose (true);
			// dispose was called explicitly, so don't call the finalizer
			GC.SuppressFinalize (this);
		}//end of Dispose()

		#endregion

		#region Events

		#region Changed event

		/// <summary>
		/// Locks on the type object so that concurrent first calls build a single collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags ()
		{
			if (_stateFlags == null) {
				// Uses typeof for this class, not GetType, so derived types share this collection.
				_stateFlags = new Cognex.VisionPro.StateFlagsCollection (typeof (CogShapeModelLine));
			}
			return _stateFlags;
		}//end of getStateFlags()

		Cognex.VisionPro.StateFlagsCollection Cognex.VisionPro.ICogChangedEvent.StateFlags {
			get {
				return getStateFlags ();
			}
		}//end of StateFlags

		/// <summary>
		/// Occurs when one or more parts of the object's state may have changed.
		/// </summary>
		public virtual event CogChangedEventHandler Changed;

		/// <summary>This ensures derived classes can call our event.</summary>
		[CogDocNone()]
		protected virtual void raise_Changed (object value0, Cognex.VisionPro.CogChangedEventArgs value1)
		{
			// Copied to a local so that a concurrent "-=" cannot null the delegate between the
			// check and the call.
			CogChangedEventHandler __temp = Changed;
			if (__temp != null)
				__temp (value0, value1);
		}//end of raise_Changed()
		#endregion

		#region Dragging event

		/// <summary>
		/// Occurs when an interactive graphic is being dragged.
		/// </summary>
		public virtual event CogDraggingEventHandler Dragging;
		
		/// <summary>This ensures derived classes can call our events.</summary>
		[CogDocNone()]
		protected virtual void raise_Dragging (object value0, Cognex.VisionPro.CogDraggingEventArgs value1)
		{
			// quick, before another thread does a "-="
			CogDraggingEventHandler __temp = Dragging;
			if (__temp != null)
				__temp (value0, value1);
		}//end of raise_Dragging()

		/// <summary>
		/// Occurs after the drag operation of an interactive graphic is complete.
		/// </summary>
		public virtual event CogDraggingStoppedEventHandler DraggingStopped;
		
		/// <summary>This ensures derived classes can call our events.</summary>
		[CogDocNone()]
		protected virtual void raise_DraggingStopped (object value0, Cognex.VisionPro.CogDraggingEventArgs value1)
		{
			// quick, before another thread does a "-="
			CogDraggingStoppedEventHandler __temp = DraggingStopped;
			if (__temp != null)
				__temp (value0, value1);
		}//end of raise_DraggingStopped()

		#endregion
		#endregion
		#region Privates and such
		[CogDocNone()]
		protected class CreatorClass : ICogComanagedCreator
		{
			/// <summary>
			/// Returns a Normal GCHandle to a new wrapper. The receiver of the pointer owns the
			/// handle and keeps the wrapper alive until it is freed.
			/// </summary>
			public virtual nint CreateInstance (nint impl)
			{
				IntPtr ret = IntPtr.Zero;
				ret = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc (new CogShapeModelLine (impl));
				return ret;
			}//end of CreateInstance()
		}//end of CreatorClass
		#endregion
		#region Internal Methods
		[CogDocNone()]
		unsafe IntPtr IDaltaVanInternal.GetImpl ()
		{
			// Goes through _com. It throws if disposed and creates the native object if none
			// exists yet.
			IntPtr __ret = new IntPtr (this._com ());
			return __ret;
		}//end of IDaltaVanInternal.GetImpl
		[CogDocNone()]
		internal virtual unsafe global::ICogShapeModelLine_Disp*	_com ()
		{

			// Checked first so that a disposed object never recreates a native object.
			if (__disposed)
				throw new ObjectDisposedException(nameof(CogShapeModelLine));
			// The native object is created lazily on first use.
			if (__com == null)
				attachCom ((global::ICogShapeModelLine_Disp*)__factory.CreateInstance ());
			
			return __com;
		}//end of _com()
		#endregion
	}//end of CogShapeModelLine class
}//end of namespace
