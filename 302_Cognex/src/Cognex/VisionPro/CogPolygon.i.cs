/*
 * Wraps a native polygon object that is reached through a raw pointer and created only when first
 * needed. Every member that needs native state calls GetComPointer. That method throws once the
 * wrapper is disposed; otherwise, if no pointer is attached yet, it creates one from the shared
 * static __factory (a null factory at that point makes the call throw NullReferenceException).
 * Serialization, deserialization, cloning and the internal GetImpl accessor all go through that
 * pointer. Changes are reported as long bit masks with one bit per observable value. Seven events
 * are stored as private multicast delegate fields, each with synchronized add and remove accessors
 * and a protected raise_ method.
 */
using System;

namespace Cognex.VisionPro
{
	///Class that represents a polygon.
	[Serializable()]
	[global::System.ComponentModel.Editor("Cognex.VisionPro.CogPolygonEditV2, Cognex.VisionPro.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Class that represents a polygon.")]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogPolygon\"]/CONTENT' />")]
	public partial class CogPolygon : global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.ICogShape, global::Cognex.VisionPro.ICogRegion, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable, global::Cognex.VisionPro.Implementation.ICogHasChanged, global::Cognex.VisionPro.ICogChangedEvent, global::Cognex.VisionPro.ICogGraphic, global::Cognex.VisionPro.ICogGraphicInteractive, global::Cognex.VisionPro.ICogGraphicParentChild, global::Cognex.VisionPro.ICogGraphicHighlight
	{
		/// <summary>
		/// Static and shared by every instance; GetComPointer asks it for a new native object only
		/// when ComHandle is still null, so it must be assigned before any default-constructed
		/// instance is first used.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory = null;
		/// <summary>
		/// NonSerialized keeps the raw pointer out of field-by-field formatter output; the object's
		/// state travels instead through the CogSerialize and CogDeserialize calls in GetObjectData
		/// and the serialization constructor. A null value means no native object is attached yet.
		/// </summary>
		[global::System.NonSerializedAttribute()]
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		protected unsafe global::ICogPolygon_Disp* ComHandle;
		/// <summary>
		/// Checked before anything else in GetComPointer, so once this is true any access throws
		/// ObjectDisposedException instead of silently creating a fresh native object.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		protected bool __disposed = false;
		/// <summary>
		/// Declared new, so it hides the base class member of the same name. CreatorClass below
		/// implements the same interface and builds wrappers around existing pointers.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		protected static new global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

		/// <summary>
		/// Returns the native pointer, creating and attaching one on first use. Callers that pass
		/// the result to native code follow the call with GC.KeepAlive(this), so this wrapper stays
		/// reachable until the native call has returned.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		internal virtual unsafe global::ICogPolygon_Disp* GetComPointer()
		{
			// This check must come before the creation step; if the order were reversed, a
			// disposed wrapper would get a new native instance attached.
			if(__disposed) throw new global::System.ObjectDisposedException("CogPolygon");
			// The factory returns an untyped pointer, which is cast to this type's interface
			// pointer before it is attached.
			if(ComHandle == null) attachCom((global::ICogPolygon_Disp*)__factory.CreateInstance());
			
			return this.ComHandle;
		}
		
		/// <summary>
		/// Deserialization constructor, called by the formatter through ISerializable.
		/// GetComPointer runs first so that a fresh native object exists before CogDeserialize
		/// fills it from info.
		/// </summary>
		unsafe private CogPolygon(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			ICogPolygon_Disp* _this = GetComPointer();
			Module1.CogDeserialize((global::IUnknown*)_this, info, context);
			// Keeps the wrapper reachable until the native deserialize call has finished with
			// _this.
			System.GC.KeepAlive(this);
		}

		///Constructs a new instance of this class.
		public CogPolygon() : base()
		{
		}
		
		///Constructs a new instance of this class using com pointer.
		public CogPolygon(global::System.IntPtr impl)
		{
			// Hands the given pointer to SetImpl rather than waiting for GetComPointer to create
			// one. CreatorClass.CreateInstance uses this constructor.
			SetImpl(impl);
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe global::System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
		{
			// Wraps the pointer returned by GetComPointer, so asking for the implementation can
			// itself create the native object. It also throws ObjectDisposedException after
			// disposal.
			IntPtr ret = new global::System.IntPtr(GetComPointer());
			return ret;
		}
		
		///Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
		private void _Dispose()
		{
			// The managed dispose path ends in the same __Dispose call that the finalizer path
			// reaches directly in Dispose(bool).
			__Dispose();
		}
		
		/// <summary>
		/// The explicit interface method forwards to the protected virtual overload so that derived
		/// classes can change what is written.
		/// </summary>
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		
		/// <summary>
		/// Serializes through the native object, then clears HasChanged only for persistence
		/// contexts.
		/// </summary>
		protected unsafe virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ICogPolygon_Disp* _this = GetComPointer();
			Module1.CogSerialize((global::IUnknown*)_this, info, context);
			// StreamingContextStates.Persistence combines the File and Persist bits. A context
			// whose State is File gives File & Persistence = File, which is nonzero, so HasChanged
			// is cleared. A context of Clone or CrossProcess gives 0, so HasChanged keeps its
			// value.
			if((context.State & (global::System.Runtime.Serialization.StreamingContextStates.Persistence)) != 0) ((global::Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;
			// Keeps the wrapper alive until CogSerialize has finished using _this.
			System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// The explicit interface method forwards to the protected virtual Clone, so an override in
		/// a derived class is what ICloneable callers get.
		/// </summary>
		object global::System.ICloneable.Clone()
		{
			return this.Clone();
		}
		
		///Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject
		protected virtual object Clone()
		{
			// The copy is built by handing this instance to a CogPolygon constructor that takes
			// the source object, not by copying fields here.
			object ret = new CogPolygon(this);
			return ret;
		}

		/// <summary>
		/// On a static method, Synchronized locks on the type. Two threads calling at once
		/// therefore cannot both see null and build two collections.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			// The collection is built from typeof(CogPolygon), not from this.GetType(), so every
			// instance shares one cached collection, including instances of derived types.
			if((Object)(_stateFlags) == (Object)(null)) _stateFlags = new StateFlagsCollection(typeof(CogPolygon));
			return _stateFlags;
		}
		/// <summary>
		/// Lazily filled cache for getStateFlags; it stays null until StateFlags is first read.
		/// </summary>
		private static StateFlagsCollection _stateFlags = null;
		
		StateFlagsCollection global::Cognex.VisionPro.ICogChangedEvent.StateFlags
		{
			get
			{
				// Each read returns the single shared collection instead of building a new one.
				return getStateFlags();
			}
		}
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EnclosingRectangle may have changed.")]
		public const long SfEnclosingRectangle = 262144L /*0x40000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CreateRLE may have changed.")]
		public const long SfCreateRLE = 524288L /*0x80000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName may have changed.")]
		public const long SfSelectedSpaceName = 0x1/*0x1*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Visible may have changed.")]
		public const long SfVisible = 0x2/*0x2*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Color may have changed.")]
		public const long SfColor = 0x4/*0x4*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineStyle may have changed.")]
		public const long SfLineStyle = 0x8/*0x8*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineWidthInScreenPixels may have changed.")]
		public const long SfLineWidthInScreenPixels = 0x10/*0x10*/;
		private const long Sf0 = (0x1L) << (32);
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Interactive may have changed.")]
		public const long SfInteractive = 0x20/*0x20*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TipText may have changed.")]
		public const long SfTipText = 0x40/*0x40*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Selected may have changed.")]
		public const long SfSelected = 0x80/*0x80*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedColor may have changed.")]
		public const long SfSelectedColor = 0x100/*0x100*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineStyle may have changed.")]
		public const long SfSelectedLineStyle = 0x200/*0x200*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineWidthInScreenPixels may have changed.")]
		public const long SfSelectedLineWidthInScreenPixels = 0x400/*0x400*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragColor may have changed.")]
		public const long SfDragColor = 0x800/*0x800*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineStyle may have changed.")]
		public const long SfDragLineStyle = 0x1000/*0x1000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineWidthInScreenPixels may have changed.")]
		public const long SfDragLineWidthInScreenPixels = 0x2000/*0x2000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MouseCursor may have changed.")]
		public const long SfMouseCursor = 0x4000/*0x4000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnableBase may have changed.")]
		public const long SfGraphicDOFEnableBase = 0x8000/*0x8000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Parent may have changed.")]
		public const long SfParent = 0x10000/*0x10000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Children may have changed.")]
		public const long SfChildren = 0x20000/*0x20000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnable may have changed.")]
		public const long SfGraphicDOFEnable = 0x100000000L /*0x100000000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumVertices may have changed.")]
		public const long SfNumVertices = 0x200000000L /*0x200000000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by VertexCapacity may have changed.")]
		public const long SfVertexCapacity = 0x400000000L /*0x400000000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetVertexX may have changed.")]
		public const long SfGetVertexX = 0x800000000L /*0x800000000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetVertexY may have changed.")]
		public const long SfGetVertexY = 0x1000000000L /*0x1000000000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by VertexAdornment may have changed.")]
		public const long SfVertexAdornment = 0x2000000000L /*0x2000000000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetVertexAdornmentColor may have changed.")]
		public const long SfGetVertexAdornmentColor = 0x4000000000L /*0x4000000000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Complex may have changed.")]
		public const long SfComplex = 0x8000000000L /*0x8000000000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Perimeter may have changed.")]
		public const long SfPerimeter = 0x10000000000L /*0x10000000000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FillMode may have changed.")]
		public const long SfFillMode = 0x20000000000L /*0x20000000000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Convex may have changed.")]
		public const long SfConvex = 0x40000000000L /*0x40000000000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Area may have changed.")]
		public const long SfArea = 0x80000000000L /*0x80000000000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by HighlightColor may have changed.")]
		public const long SfHighlightColor = 0x100000000000L /*0x100000000000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by HighlightIndex may have changed.")]
		public const long SfHighlightIndex = 0x200000000000L /*0x200000000000*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by HighlightRequested may have changed.")]
		public const long SfHighlightRequested = 0x400000000000L /*0x400000000000*/;
		
		private static long forceInit = 0;
		
		///Event that is signaled after the x or y coordinate of a single vertex is changed in the polygon.
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Occurs after the x or y coordinate of a single vertex is changed in the polygon.")]
		public event global::Cognex.VisionPro.CogVertexChangedEventHandler VertexChanged
		{
			// Synchronized on an instance accessor locks on this object. Concurrent subscribe and
			// unsubscribe calls therefore cannot lose each other's updates to the delegate field.
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				// Delegate.Combine returns a new delegate and treats a null field as empty, so the
				// first subscription simply stores value.
				VertexChangedHandler = (global::Cognex.VisionPro.CogVertexChangedEventHandler)global::System.Delegate.Combine(VertexChangedHandler, value);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				// Delegate.Remove removes the last matching occurrence and leaves the field
				// unchanged if value was never added. Removing the last handler sets the field
				// back to null.
				VertexChangedHandler = (global::Cognex.VisionPro.CogVertexChangedEventHandler)global::System.Delegate.Remove(VertexChangedHandler, value);
			}
		}
		
		private global::Cognex.VisionPro.CogVertexChangedEventHandler VertexChangedHandler;
		[global::System.Runtime.CompilerServices.SpecialName]
		protected void raise_VertexChanged(object value0, global::Cognex.VisionPro.CogVertexChangedEventArgs value1)
		{
			// The field is copied into a local once. An unsubscribe that runs between the null
			// test and the call then cannot turn the field to null under the invocation.
			global::Cognex.VisionPro.CogVertexChangedEventHandler nl;
			nl = VertexChangedHandler;
			// Handlers run synchronously on the caller's thread in subscription order; an
			// exception in one handler stops the ones after it.
			if(nl != null) nl(value0, value1);
		}
		
		
		///Event that is signaled after one or more vertices are added to the polygon.
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Occurs after one or more vertices are added to the polygon.")]
		public event global::Cognex.VisionPro.CogVertexAddedEventHandler VertexAdded
		{
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				VertexAddedHandler = (global::Cognex.VisionPro.CogVertexAddedEventHandler)global::System.Delegate.Combine(VertexAddedHandler, value);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				VertexAddedHandler = (global::Cognex.VisionPro.CogVertexAddedEventHandler)global::System.Delegate.Remove(VertexAddedHandler, value);
			}
		}
		
		/// <summary>
		/// Backing store for VertexAdded; it is null while nobody is subscribed.
		/// </summary>
		private global::Cognex.VisionPro.CogVertexAddedEventHandler VertexAddedHandler;
		[global::System.Runtime.CompilerServices.SpecialName]
		protected void raise_VertexAdded(object value0, global::Cognex.VisionPro.CogVertexAddedEventArgs value1)
		{
			global::Cognex.VisionPro.CogVertexAddedEventHandler nl;
			nl = VertexAddedHandler;
			if(nl != null) nl(value0, value1);
		}
		
		
		///Event that is signaled after one or more vertices are deleted from the polygon.
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Occurs after one or more vertices are deleted from the polygon.")]
		public event global::Cognex.VisionPro.CogVertexRemovedEventHandler VertexRemoved
		{
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				VertexRemovedHandler = (global::Cognex.VisionPro.CogVertexRemovedEventHandler)global::System.Delegate.Combine(VertexRemovedHandler, value);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				VertexRemovedHandler = (global::Cognex.VisionPro.CogVertexRemovedEventHandler)global::System.Delegate.Remove(VertexRemovedHandler, value);
			}
		}
		
		/// <summary>
		/// Backing store for VertexRemoved, updated only through the synchronized accessors above.
		/// </summary>
		private global::Cognex.VisionPro.CogVertexRemovedEventHandler VertexRemovedHandler;
		[global::System.Runtime.CompilerServices.SpecialName]
		protected void raise_VertexRemoved(object value0, global::Cognex.VisionPro.CogVertexRemovedEventArgs value1)
		{
			global::Cognex.VisionPro.CogVertexRemovedEventHandler nl;
			nl = VertexRemovedHandler;
			if(nl != null) nl(value0, value1);
		}
		
		
		///Event that is signaled after a bulk change to the polygon, such as a call to SetVertices or loading from an archive.
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Occurs after a bulk change to the polygon, such as a call to SetVertices or loading from an archive.")]
		public event global::Cognex.VisionPro.CogBulkChangedEventHandler BulkChanged
		{
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				BulkChangedHandler = (global::Cognex.VisionPro.CogBulkChangedEventHandler)global::System.Delegate.Combine(BulkChangedHandler, value);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				BulkChangedHandler = (global::Cognex.VisionPro.CogBulkChangedEventHandler)global::System.Delegate.Remove(BulkChangedHandler, value);
			}
		}
		
		/// <summary>
		/// Backing store for BulkChanged, updated only through the synchronized accessors above.
		/// </summary>
		private global::Cognex.VisionPro.CogBulkChangedEventHandler BulkChangedHandler;
		[global::System.Runtime.CompilerServices.SpecialName]
		protected void raise_BulkChanged(object value0, global::Cognex.VisionPro.CogBulkChangedEventArgs value1)
		{
			global::Cognex.VisionPro.CogBulkChangedEventHandler nl;
			nl = BulkChangedHandler;
			if(nl != null) nl(value0, value1);
		}
		
		
		///Event that is signaled when one or more parts of the object's state may have changed.
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event global::Cognex.VisionPro.CogChangedEventHandler Changed
		{
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				ChangedHandler = (global::Cognex.VisionPro.CogChangedEventHandler)global::System.Delegate.Combine(ChangedHandler, value);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				ChangedHandler = (global::Cognex.VisionPro.CogChangedEventHandler)global::System.Delegate.Remove(ChangedHandler, value);
			}
		}
		
		private global::Cognex.VisionPro.CogChangedEventHandler ChangedHandler;
		[global::System.Runtime.CompilerServices.SpecialName]
		protected virtual void raise_Changed(object value0, global::Cognex.VisionPro.CogChangedEventArgs value1)
		{
			global::Cognex.VisionPro.CogChangedEventHandler nl;
			nl = ChangedHandler;
			if(nl != null) nl(value0, value1);
		}
		
		
		///Event that is signaled when an interactive graphic is being dragged.
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Occurs when an interactive graphic is being dragged.")]
		public virtual event global::Cognex.VisionPro.CogDraggingEventHandler Dragging
		{
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				DraggingHandler = (global::Cognex.VisionPro.CogDraggingEventHandler)global::System.Delegate.Combine(DraggingHandler, value);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				DraggingHandler = (global::Cognex.VisionPro.CogDraggingEventHandler)global::System.Delegate.Remove(DraggingHandler, value);
			}
		}
		
		private global::Cognex.VisionPro.CogDraggingEventHandler DraggingHandler;
		[global::System.Runtime.CompilerServices.SpecialName]
		protected virtual void raise_Dragging(object value0, global::Cognex.VisionPro.CogDraggingEventArgs value1)
		{
			global::Cognex.VisionPro.CogDraggingEventHandler nl;
			nl = DraggingHandler;
			if(nl != null) nl(value0, value1);
		}
		
		
		///Event that is signaled after the drag operation of an interactive graphic is complete.
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Occurs after the drag operation of an interactive graphic is complete.")]
		public virtual event global::Cognex.VisionPro.CogDraggingStoppedEventHandler DraggingStopped
		{
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				DraggingStoppedHandler = (global::Cognex.VisionPro.CogDraggingStoppedEventHandler)global::System.Delegate.Combine(DraggingStoppedHandler, value);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				DraggingStoppedHandler = (global::Cognex.VisionPro.CogDraggingStoppedEventHandler)global::System.Delegate.Remove(DraggingStoppedHandler, value);
			}
		}
		
		private global::Cognex.VisionPro.CogDraggingStoppedEventHandler DraggingStoppedHandler;
		[global::System.Runtime.CompilerServices.SpecialName]
		protected virtual void raise_DraggingStopped(object value0, global::Cognex.VisionPro.CogDraggingEventArgs value1)
		{
			global::Cognex.VisionPro.CogDraggingStoppedEventHandler nl;
			nl = DraggingStoppedHandler;
			if(nl != null) nl(value0, value1);
		}

		/// <summary>
		/// Extends the base property list with three indexed descriptors per vertex, so a property
		/// grid can show and edit each coordinate. For example, NumVertices = 3 gives the base
		/// properties plus 9 entries. With NumVertices = 0 only the base properties are returned.
		/// </summary>
		protected override global::System.ComponentModel.PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList(base.GetProperties(attributes));
			Type objType = typeof(CogPolygon);
			// NumVertices is read again on every loop test rather than once before the loop.
			for(int i=0;i<this.NumVertices;++i)
			{
				// A new index array is made for each vertex, so the three descriptors of one
				// vertex share an index without affecting the descriptors of other vertices.
				object[] idxs = new object[1];
				idxs[0] = i;
				// Each descriptor binds the getter and the setter by reflection to the same index.
				// All vertices' entries share the names VertexX, VertexY and VertexAdornmentColor
				// and differ only in the index they carry.
				list.Add(new global::Cognex.VisionPro.Implementation.CogMethodDescriptor("VertexX", objType.GetMethod("GetVertexX"), idxs, objType.GetMethod("SetVertexX"), idxs, objType));
				list.Add(new global::Cognex.VisionPro.Implementation.CogMethodDescriptor("VertexY", objType.GetMethod("GetVertexY"), idxs, objType.GetMethod("SetVertexY"), idxs, objType));
				list.Add(new global::Cognex.VisionPro.Implementation.CogMethodDescriptor("VertexAdornmentColor", objType.GetMethod("GetVertexAdornmentColor"), idxs, objType.GetMethod("SetVertexAdornmentColor"), idxs, objType));
			}
			// ToArray with the element type produces a PropertyDescriptor[], which is the array
			// type the collection constructor accepts.
			return new global::System.ComponentModel.PropertyDescriptorCollection(list.ToArray(typeof(global::System.ComponentModel.PropertyDescriptor)) as global::System.ComponentModel.PropertyDescriptor[]);
		}
		/// <summary>
		/// The attribute changes how corrupted-state exceptions are delivered to this method.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
		{
			// True comes from the public Dispose(), false from the finalizer path; both end in
			// __Dispose, with the true path going through _Dispose.
			if (A_0) _Dispose();
			else 
			{
				__Dispose();
			}
		}
		
		///Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
		public sealed override void Dispose()
		{
			// Disposes through the true branch first, then stops the finalizer so the object is
			// not disposed a second time during collection.
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
		{
			 public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
			{
				// Wraps the existing native pointer in a new managed wrapper and returns a
				// GCHandle converted to IntPtr. The handle keeps the wrapper alive until the
				// holder of that IntPtr frees it via GCHandle.FromIntPtr(...).Free(); until then
				// the wrapper cannot be collected.
				return (global::System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogPolygon(impl));
			}
		}
	}
}
