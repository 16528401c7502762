/*
 * Wraps a native ellipse object in a managed class that implements the shape, region and
 * interactive-graphic interfaces. As in the other wrappers, each native access goes through
 * GetComPointer, which refuses after disposal and creates the native instance on first use. Change
 * reporting rests on the Sf bit constants, which are carried in the Changed event arguments, and
 * on a StateFlagsCollection built once for the type. The Changed, Dragging and DraggingStopped
 * events each keep a private delegate field with locked add and remove, and their raise_ methods
 * invoke it. Serialization copies the native state through bdq and bdp and clears HasChanged after
 * a persistence save; disposal releases through coq().
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
	[global::System.Serializable]
	[global::System.ComponentModel.Editor("Cognex.VisionPro.CogEllipseEditV2, Cognex.VisionPro.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Class that represents an ellipse.")]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogEllipse\"]/CONTENT" +
		"' />")]
	public partial class CogEllipse : global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, global::Cognex.VisionPro.ICogChangedEvent, global::Cognex.VisionPro.ICogShape, global::Cognex.VisionPro.ICogRegion, global::Cognex.VisionPro.ICogGraphic, global::Cognex.VisionPro.ICogGraphicInteractive, global::Cognex.VisionPro.ICogGraphicParentChild
	{
		/// <summary>
		/// Not serialized, since a native address has no meaning after a round trip; a deserialized
		/// ellipse starts with null here and GetComPointer creates a fresh native object for bdq to
		/// fill.
		/// </summary>
		[global::System.NonSerialized]
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected unsafe global::ICogEllipse_Disp* ComPointer;

		/// <summary>
		/// Read by GetComPointer to refuse access with ObjectDisposedException once it is set.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected bool __disposed;

		/// <summary>
		/// Shared by every CogEllipse; GetComPointer uses it only when an instance has no native
		/// object attached yet.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static unsafe global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;

		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator = new CogEllipse.CreatorClass();

		/// <summary>
		/// Built lazily by getStateFlags and then reused by all instances, since it is constructed
		/// from the type alone.
		/// </summary>
		private static StateFlagsCollection _stateFlags;

		/// <summary>
		/// The Sf values are distinct single bits, so several can be combined in one Changed
		/// notification and tested separately with a bitwise AND; for example SfCenterX | SfRadiusX
		/// is 0xA00000000, and ANDing that with SfRadiusX gives a non-zero result.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by EnclosingRectangle may have changed.")]
		public const long SfEnclosingRectangle = 262144L; // 1 << 18

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by CreateRLE may have changed.")]
		public const long SfCreateRLE = 524288L; // 1 << 19

		/// <summary>
		/// The assigned bits run from 0 through 19 and from 32 through 41; bits 20 through 31 are
		/// unused by this class, so a new flag must pick a bit that is not already taken.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by SelectedSpaceName may have changed.")]
		public const long SfSelectedSpaceName = 0x1L; // 1 << 0

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by Visible may have changed.")]
		public const long SfVisible = 0x2L; // 1 << 1

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by Color may have changed.")]
		public const long SfColor = 0x4L; // 1 << 2

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by LineStyle may have changed.")]
		public const long SfLineStyle = 0x8L; // 1 << 3

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by LineWidthInScreenPixels may have changed.")]
		public const long SfLineWidthInScreenPixels = 0x10L; // 1 << 4

		private const long Sf0 = 1L << 32;

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by Interactive may have changed.")]
		public const long SfInteractive = 0x20L; // 1 << 5

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by TipText may have changed.")]
		public const long SfTipText = 0x40L; // 1 << 6
		
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by Selected may have changed.")]
		public const long SfSelected = 0x80L; // 1 << 7

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by SelectedColor may have changed.")]
		public const long SfSelectedColor = 0x100L; // 1 << 8

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by SelectedLineStyle may have changed.")]
		public const long SfSelectedLineStyle = 0x200L; // 1 << 9

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by SelectedLineWidthInScreenPixels may have changed.")]
		public const long SfSelectedLineWidthInScreenPixels = 0x400L; // 1 << 10

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by DragColor may have changed.")]
		public const long SfDragColor = 0x800L; // 1 << 11

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by DragLineStyle may have changed.")]
		public const long SfDragLineStyle = 0x1000L; // 1 << 12

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by DragLineWidthInScreenPixels may have changed.")]
		public const long SfDragLineWidthInScreenPixels = 0x2000L; // 1 << 13

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by MouseCursor may have changed.")]
		public const long SfMouseCursor = 0x4000L; // 1 << 14

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by GraphicDOFEnableBase may have changed.")]
		public const long SfGraphicDOFEnableBase = 0x8000L; // 1 << 15
		
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by Parent may have changed.")]
		public const long SfParent = 0x10000L; // 1 << 16

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by Children may have changed.")]
		public const long SfChildren = 0x20000L; // 1 << 17

		/// <summary>
		/// The 64-bit long type is required here, because flags from bit 32 upward do not fit in an
		/// int.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by GraphicDOFEnable may have changed.")]
		public const long SfGraphicDOFEnable = 0x100000000L; // 1 << 32

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by CenterX may have changed.")]
		public const long SfCenterX = 0x200000000L; // 1 << 33

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by CenterY may have changed.")]
		public const long SfCenterY = 0x400000000L; // 1 << 34

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by RadiusX may have changed.")]
		public const long SfRadiusX = 0x800000000L; // 1 << 35

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by RadiusY may have changed.")]
		public const long SfRadiusY = 0x1000000000L; // 1 << 36

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by Rotation may have changed.")]
		public const long SfRotation = 0x2000000000L; // 1 << 37

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by Area may have changed.")]
		public const long SfArea = 0x4000000000L; // 1 << 38

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by Perimeter may have changed.")]
		public const long SfPerimeter = 0x8000000000L; // 1 << 39

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by XDirectionAdornment may have changed.")]
		public const long SfXDirectionAdornment = 0x10000000000L; // 1 << 40

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by YDirectionAdornment may have changed.")]
		public const long SfYDirectionAdornment = 0x20000000000L; // 1 << 41

		private static long forceInit;
		/// <summary>
		/// Lazy accessor: an instance created by the parameterless constructor has no native object
		/// until the first call, which creates one through __factory and passes it to attachCom;
		/// later calls return the same ComPointer.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		internal virtual unsafe global::ICogEllipse_Disp* GetComPointer()
		{
			if (__disposed)
				throw new global::System.ObjectDisposedException("CogEllipse");
			if (ComPointer == null)
			{
				attachCom((global::ICogEllipse_Disp*)__factory.CreateInstance());
			}
			return ComPointer;
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public unsafe CogEllipse()
		{
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public unsafe CogEllipse(global::System.IntPtr impl)
		{
			// Wraps an existing native ellipse, so GetComPointer returns this pointer instead of
			// creating a new one.
			SetImpl(impl);
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
		{
			// Because this goes through GetComPointer, reading the pointer creates the native
			// object if needed and throws after disposal.
			global::System.IntPtr result = new global::System.IntPtr((void*)GetComPointer());
			return result;
		}

		private unsafe CogEllipse(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// GetComPointer creates a fresh native object here, and bdq then restores its state
			// from info.
			global::Module1.bdq((global::IUnknown*)GetComPointer(), info, context);
			// Keeps the wrapper reachable until bdq returns, so the finalizer, which calls coq(),
			// cannot release the native object mid-call.
			global::System.GC.KeepAlive(this);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// The explicit interface method forwards to the protected virtual overload, so a
			// derived class overrides serialization in one place.
			GetObjectData(info, context);
		}

		protected virtual unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Native state is written first; the HasChanged update below happens only after bdp
			// has returned.
			global::Module1.bdp((global::IUnknown*)GetComPointer(), info, context);

			// Persistence is tested with a bitwise AND because State may hold several flags; for
			// example a context with StreamingContextStates.All includes Persistence and clears
			// HasChanged, while one with only CrossProcess leaves it as it was.
			if ((context.State & global::System.Runtime.Serialization.StreamingContextStates.Persistence) != 0)
				((global::Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;

			global::System.GC.KeepAlive(this);
		}
		object System.ICloneable.Clone()
		{
			// Forwards to the protected virtual Clone so that derived classes changing the copy
			// behaviour override only that method.
			return Clone();
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Cl" +
			"one should override this method; other clients who wish to clone this instance s" +
			"hould call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			// Makes the copy through the constructor that takes an existing CogEllipse.
			return new CogEllipse(this);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags == null)
			{
				_stateFlags = new StateFlagsCollection(typeof(CogEllipse));
			}
			return _stateFlags;
		}
		StateFlagsCollection Cognex.VisionPro.ICogChangedEvent.StateFlags
		{
			get
			{
				return getStateFlags();
			}
		}
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event global::Cognex.VisionPro.CogChangedEventHandler Changed
		{
			// Synchronized on an instance accessor locks on this ellipse, so concurrent add and
			// remove calls cannot lose a handler when Delegate.Combine and Delegate.Remove each
			// replace the field.
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.changedHandler = (global::Cognex.VisionPro.CogChangedEventHandler)global::System.Delegate.Combine(this.changedHandler, value);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.changedHandler = (global::Cognex.VisionPro.CogChangedEventHandler)global::System.Delegate.Remove(this.changedHandler, value);
			}
		}
		private global::Cognex.VisionPro.CogChangedEventHandler changedHandler;

		[global::System.Runtime.CompilerServices.SpecialName]
		protected virtual void raise_Changed(object value0, global::Cognex.VisionPro.CogChangedEventArgs value1)
		{
			global::Cognex.VisionPro.CogChangedEventHandler eh;
			// Copying the field into a local first means a handler removed on another thread
			// between the null check and the call cannot make the call go through null.
			eh = this.changedHandler;
			if (eh != null) eh(value0, value1);
		}
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when an interactive graphic is being dragged.")]
		public virtual event global::Cognex.VisionPro.CogDraggingEventHandler Dragging
		{
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.draggingHandler = (global::Cognex.VisionPro.CogDraggingEventHandler)global::System.Delegate.Combine(this.draggingHandler, value);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.draggingHandler = (global::Cognex.VisionPro.CogDraggingEventHandler)global::System.Delegate.Remove(this.draggingHandler, value);
			}
		}
		/// <summary>
		/// Dragging handlers are kept in their own field with the same locked add and remove
		/// pattern as changedHandler.
		/// </summary>
		private global::Cognex.VisionPro.CogDraggingEventHandler draggingHandler;

		[global::System.Runtime.CompilerServices.SpecialName]
		protected virtual void raise_Dragging(object value0, global::Cognex.VisionPro.CogDraggingEventArgs value1)
		{
			global::Cognex.VisionPro.CogDraggingEventHandler eh;
			// The local copy guards against a concurrent remove emptying the field between the
			// test and the call.
			eh = this.draggingHandler;
			if (eh != null) eh(value0, value1);
		}
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs after the drag operation of an interactive graphic is complete.")]
		public virtual event global::Cognex.VisionPro.CogDraggingStoppedEventHandler DraggingStopped
		{
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.draggingStoppedHandler = (global::Cognex.VisionPro.CogDraggingStoppedEventHandler)global::System.Delegate.Combine(this.draggingStoppedHandler, value);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.draggingStoppedHandler = (global::Cognex.VisionPro.CogDraggingStoppedEventHandler)global::System.Delegate.Remove(this.draggingStoppedHandler, value);
			}
		}
		private global::Cognex.VisionPro.CogDraggingStoppedEventHandler draggingStoppedHandler;

		[global::System.Runtime.CompilerServices.SpecialName]
		protected virtual void raise_DraggingStopped(object value0, global::Cognex.VisionPro.CogDraggingEventArgs value1)
		{
			global::Cognex.VisionPro.CogDraggingStoppedEventHandler eh;
			// Same local-copy pattern as raise_Changed; the arguments are CogDraggingEventArgs
			// even though the handler type is CogDraggingStoppedEventHandler.
			eh = this.draggingStoppedHandler;
			if (eh != null) eh(value0, value1);
		}
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
		{
			// True when called from Dispose(), false on the finalizer path; both paths end in
			// coq(), and this method makes no base-class call.
			if (A_0)
			{
				DisposeManaged();
			}
			else
			{
				coq();
			}
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an obj" +
			"ect after it has been disposed.")]
		private void DisposeManaged()
		{
			// Reached only from Dispose(true); the finalizer path calls coq() directly.
			coq();
		}

		public sealed override void Dispose()
		{
			// Releases the native object first, then SuppressFinalize stops the finalizer from
			// running Dispose(false) and calling coq() a second time.
			Dispose(true);
			global::System.GC.SuppressFinalize(this);
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
		{
			public unsafe virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
			{
				// The returned GCHandle keeps the new wrapper alive until the handle is freed; the
				// caller that receives the IntPtr owns the handle and must call Free, or the
				// wrapper stays uncollectable.
				return (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(new CogEllipse(impl));
			}
		}
	}
}
