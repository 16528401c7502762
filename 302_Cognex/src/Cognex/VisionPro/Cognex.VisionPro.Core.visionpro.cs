/*
 * Wraps two native vision objects, an affine rectangle graphic and a shape extraction operator, in
 * managed classes that reach them through a pointer. A static factory creates that pointer lazily.
 * Every member that needs the native object goes through EnsureCom, which refuses disposed
 * wrappers and creates the native instance on first use. Serialization, cloning and disposal all
 * route through that pointer, while event handlers live on the managed side and are invoked by the
 * raise_ methods. Changed notifications carry long bit flags, one per property, which a listener
 * tests with a bitwise AND; each class builds its flag table once and shares it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	[Serializable]
	[Editor("Cognex.VisionPro.CogRectangleAffineEditV2, Cognex.VisionPro.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogRectangleAffine\"]/CONTENT' />")]
	[CogDocSummary("Class that represents an affine rectangle.")]
	public partial class CogRectangleAffine : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent, ICogShape, ICogRegion, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild
	{
		/// <summary>
		/// Static, so every instance shares it; EnsureCom calls its CreateInstance to make a native
		/// rectangle whenever Com is still null.
		/// </summary>
		[CogDocNone]
		protected static ccComFactory __factory;

		/// <summary>
		/// Raw pointer to the native object; it is marked NonSerialized because a pointer means
		/// nothing in another process, so GetObjectData saves the native state through
		/// NativeSerialization instead.
		/// </summary>
		[NonSerialized]
		[CogDocNone]
		protected unsafe ICogRectangleAffine_Disp* Com;

		/// <summary>
		/// Checked by EnsureCom before any native access; once it is true, every path through
		/// EnsureCom throws ObjectDisposedException.
		/// </summary>
		[CogDocNone]
		protected bool __disposed;

		/// <summary>
		/// Static creator of the interface type that CreatorClass below implements.
		/// </summary>
		[CogDocNone]
		protected static ICogComanagedCreator Creator;

		/// <summary>
		/// Each Sf constant is a distinct power of two, so one Changed event can combine several;
		/// for example SfColor | SfLineStyle is 4 + 8 = 12, and a listener detects the line style
		/// change with (flags &amp; 8) != 0. Bits 0 through 19 and 32 through 50 are taken.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName may have changed.")]
		public const long SfSelectedSpaceName = 1L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Visible may have changed.")]
		public const long SfVisible = 2L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Color may have changed.")]
		public const long SfColor = 4L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LineStyle may have changed.")]
		public const long SfLineStyle = 8L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LineWidthInScreenPixels may have changed.")]
		public const long SfLineWidthInScreenPixels = 0x10L;

		/// <summary>
		/// Holds 0x100000000, the same value as SfGraphicDOFEnable, the lowest bit of the upper
		/// range.
		/// </summary>
		private const long Sf0 = 0x100000000L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Interactive may have changed.")]
		public const long SfInteractive = 0x20L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TipText may have changed.")]
		public const long SfTipText = 0x40L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Selected may have changed.")]
		public const long SfSelected = 0x80L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedColor may have changed.")]
		public const long SfSelectedColor = 0x100L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineStyle may have changed.")]
		public const long SfSelectedLineStyle = 0x200L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineWidthInScreenPixels may have changed.")]
		public const long SfSelectedLineWidthInScreenPixels = 0x400L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by DragColor may have changed.")]
		public const long SfDragColor = 0x800L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineStyle may have changed.")]
		public const long SfDragLineStyle = 0x1000L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineWidthInScreenPixels may have changed.")]
		public const long SfDragLineWidthInScreenPixels = 0x2000L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by MouseCursor may have changed.")]
		public const long SfMouseCursor = 0x4000L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Parent may have changed.")]
		public const long SfParent = 65536L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Children may have changed.")]
		public const long SfChildren = 131072L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnable may have changed.")]
		public const long SfGraphicDOFEnable = 0x100000000L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnableBase may have changed.")]
		public const long SfGraphicDOFEnableBase = 32768L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterX may have changed.")]
		public const long SfCenterX = 8589934592L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterY may have changed.")]
		public const long SfCenterY = 17179869184L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CornerOriginX may have changed.")]
		public const long SfCornerOriginX = 34359738368L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CornerOriginY may have changed.")]
		public const long SfCornerOriginY = 68719476736L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CornerXX may have changed.")]
		public const long SfCornerXX = 137438953472L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CornerXY may have changed.")]
		public const long SfCornerXY = 274877906944L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CornerYX may have changed.")]
		public const long SfCornerYX = 549755813888L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CornerYY may have changed.")]
		public const long SfCornerYY = 1099511627776L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CornerOppositeX may have changed.")]
		public const long SfCornerOppositeX = 2199023255552L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CornerOppositeY may have changed.")]
		public const long SfCornerOppositeY = 4398046511104L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SideXLength may have changed.")]
		public const long SfSideXLength = 8796093022208L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SideYLength may have changed.")]
		public const long SfSideYLength = 17592186044416L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by XDirectionAdornment may have changed.")]
		public const long SfXDirectionAdornment = 35184372088832L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by YDirectionAdornment may have changed.")]
		public const long SfYDirectionAdornment = 70368744177664L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Rotation may have changed.")]
		public const long SfRotation = 140737488355328L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Skew may have changed.")]
		public const long SfSkew = 281474976710656L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Area may have changed.")]
		public const long SfArea = 562949953421312L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Perimeter may have changed.")]
		public const long SfPerimeter = 1125899906842624L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by EnclosingRectangle may have changed.")]
		public const long SfEnclosingRectangle = 262144L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CreateRLE may have changed.")]
		public const long SfCreateRLE = 524288L;

		/// <summary>
		/// Filled on first use by getStateFlags and then shared by every instance.
		/// </summary>
		private static StateFlagsCollection _stateFlags;

		private static long forceInit;

		/// <summary>
		/// Handler chains for the three events; they are replaced only inside synchronized add and
		/// remove accessors and are read once per raise.
		/// </summary>
		private CogChangedEventHandler changedHandlers;

		private CogDraggingEventHandler draggingHandlers;

		private CogDraggingStoppedEventHandler draggingStoppedHandlers;

		/// <summary>
		/// Gate for every native access: throws ObjectDisposedException after disposal; otherwise
		/// it creates the native rectangle through the shared factory on the first call, hands it
		/// to attachCom and returns Com. Because the default constructor creates nothing, the first
		/// member that calls this pays the creation cost.
		/// </summary>
		[CogDocNone]
		internal virtual unsafe ICogRectangleAffine_Disp* EnsureCom()
		{
			if (__disposed)
			{
				throw new ObjectDisposedException("CogRectangleAffine");
			}
			if (Com == null)
			{
				attachCom((global::ICogRectangleAffine_Disp*)CogRectangleAffine.__factory.CreateInstance());
			}
			return Com;
		}

		/// <summary>
		/// Deserialization path: EnsureCom first creates a blank native object, and
		/// NativeSerialization.Load then fills it from info.
		/// </summary>
		private unsafe CogRectangleAffine(SerializationInfo info, StreamingContext context)
		{
			global::NativeSerialization.Load((global::IUnknown*)this.EnsureCom(), info, context);
			// Keeps the wrapper reachable until Load returns, so it can't be finalized, and its
			// native object released, while the pointer is still in use.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Leaves Com null; the native object is made by the first EnsureCom call.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogRectangleAffine()
		{
		}

		/// <summary>
		/// Wraps a native object that already exists by passing its pointer to the base through
		/// SetImpl, instead of having the factory create one.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogRectangleAffine(IntPtr impl)
		{
			base.SetImpl(impl);
		}

		/// <summary>
		/// Returns the native pointer as an IntPtr; calling it on a fresh wrapper creates the
		/// native object, and calling it on a disposed one throws.
		/// </summary>
		[CogDocNone]
		unsafe IntPtr IDaltaVanInternal.GetImpl()
		{
			nint d = (IntPtr)(void*)this.EnsureCom();
			return d;
		}

		/// <summary>
		/// Dispose(true) ends up here, and it performs the same ReleaseNative as the finalizer
		/// path.
		/// </summary>
		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void DisposeManaged()
		{
			this.ReleaseNative();
		}

		/// <summary>
		/// Forwards the explicit ISerializable entry to the virtual overload so that a subclass
		/// override is used.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// Saves the native state into info. Only when the context includes Persistence does it
		/// then clear HasChanged, marking the object as saved; other contexts such as cloning leave
		/// the flag as it was. Because Save runs first, an exception from it leaves HasChanged
		/// untouched.
		/// </summary>
		protected unsafe virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::NativeSerialization.Save((global::IUnknown*)this.EnsureCom(), info, context);
			if ((context.State & StreamingContextStates.Persistence) != 0)
			{
				((ICogHasChanged)this).HasChanged = false;
			}
			// Keeps the wrapper, and so its native object, alive until Save has finished with the
			// pointer.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Forwards to the virtual Clone so that a subclass override is used.
		/// </summary>
		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Builds the copy by passing this instance to a constructor of this class.
		/// </summary>
		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			return new CogRectangleAffine(this);
		}

		/// <summary>
		/// Builds the flag table lazily, once per type. Synchronized on a static method locks on
		/// the type, so two threads can't each build a collection, and every later call returns the
		/// first one built.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			StateFlagsCollection result;
			if (CogRectangleAffine._stateFlags == null)
			{
				CogRectangleAffine._stateFlags = new StateFlagsCollection(typeof(CogRectangleAffine));
				result = CogRectangleAffine._stateFlags;
			}
			else
			{
				result = CogRectangleAffine._stateFlags;
			}
			return result;
		}

		/// <summary>
		/// Every instance returns the same shared collection.
		/// </summary>
		StateFlagsCollection ICogChangedEvent.StateFlags
		{
			get
			{
				return CogRectangleAffine.getStateFlags();
			}
		}

		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed
		{
			// Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
			// calls can't lose each other's Combine or Remove result.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.changedHandlers = (CogChangedEventHandler)Delegate.Combine(this.changedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.changedHandlers = (CogChangedEventHandler)Delegate.Remove(this.changedHandlers, value);
			}
		}

		/// <summary>
		/// Copies the chain into a local before the null test, so a handler removed on another
		/// thread between the test and the call can't cause a null invocation. With no subscribers,
		/// nothing happens.
		/// </summary>
		[SpecialName]
		protected virtual void raise_Changed(object sender, CogChangedEventArgs e)
		{
			CogChangedEventHandler d = this.changedHandlers;
			if (d != null)
			{
				d(sender, e);
			}
		}

		[CogDocSummary("Occurs when an interactive graphic is being dragged.")]
		public virtual event CogDraggingEventHandler Dragging
		{
			// Uses the same locked add and remove as Changed, over a separate chain.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.draggingHandlers = (CogDraggingEventHandler)Delegate.Combine(this.draggingHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.draggingHandlers = (CogDraggingEventHandler)Delegate.Remove(this.draggingHandlers, value);
			}
		}

		/// <summary>
		/// Reads the chain once, as raise_Changed does, so a concurrent unsubscribe can't null it
		/// mid-call.
		/// </summary>
		[SpecialName]
		protected virtual void raise_Dragging(object sender, CogDraggingEventArgs e)
		{
			CogDraggingEventHandler d = this.draggingHandlers;
			if (d != null)
			{
				d(sender, e);
			}
		}

		[CogDocSummary("Occurs after the drag operation of an interactive graphic is complete.")]
		public virtual event CogDraggingStoppedEventHandler DraggingStopped
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.draggingStoppedHandlers = (CogDraggingStoppedEventHandler)Delegate.Combine(this.draggingStoppedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.draggingStoppedHandlers = (CogDraggingStoppedEventHandler)Delegate.Remove(this.draggingStoppedHandlers, value);
			}
		}

		/// <summary>
		/// Takes CogDraggingEventArgs, the same argument type as Dragging, although the handler
		/// type differs.
		/// </summary>
		[SpecialName]
		protected virtual void raise_DraggingStopped(object sender, CogDraggingEventArgs e)
		{
			CogDraggingStoppedEventHandler d = this.draggingStoppedHandlers;
			if (d != null)
			{
				d(sender, e);
			}
		}

		/// <summary>
		/// Both branches end in ReleaseNative: disposing=true goes through DisposeManaged, and
		/// false calls it directly. Explicit disposal and finalization therefore free the native
		/// object the same way.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.ReleaseNative();
			}
		}

		/// <summary>
		/// Sealed, so subclasses change disposal only through Dispose(bool). SuppressFinalize after
		/// the release keeps the finalizer from releasing the native object a second time.
		/// </summary>
		sealed public override void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Turns an existing native pointer into a managed wrapper and returns a GCHandle to it,
		/// cast to IntPtr. The handle keeps the wrapper reachable until whoever receives it frees
		/// the handle.
		/// </summary>
		[CogDocNone]
		protected class CreatorClass : ICogComanagedCreator
		{
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				return (IntPtr)GCHandle.Alloc(new CogRectangleAffine(impl));
			}
		}
	}
	[Serializable]
	[CogDocSummary("The shape extraction operator is used to extract contours from an image.  Each contour is converted into a shape model which describes the geometry of the contour as well as its polarity.  A filtered and ranked collection of shape models is returned.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeExtract\"]/CONTENT' />")]
	public partial class CogShapeExtract : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
	{
		/// <summary>
		/// Follows the same wrapper pattern as CogRectangleAffine, without the dragging events.
		/// This static factory makes the native operator whenever EnsureCom finds Com null.
		/// </summary>
		[CogDocNone]
		protected static ccComFactory __factory;

		/// <summary>
		/// Not serialized; the operator's state travels through NativeSerialization in
		/// GetObjectData instead.
		/// </summary>
		[NonSerialized]
		[CogDocNone]
		protected unsafe global::ICogShapeExtract_Disp* Com;

		/// <summary>
		/// Once this is true, EnsureCom throws instead of touching Com.
		/// </summary>
		[CogDocNone]
		protected bool __disposed;

		[CogDocNone]
		protected static ICogComanagedCreator Creator;

		/// <summary>
		/// These flags use only bits 0 through 11; a change to both ContrastThreshold and Polarity
		/// would report 1 | 32 = 33.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ContrastThreshold may have changed.")]
		public const long SfContrastThreshold = 1L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ApproximationTolerance may have changed.")]
		public const long SfApproximationTolerance = 2L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Vocabulary may have changed.")]
		public const long SfVocabulary = 4L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ConnectTolerance may have changed.")]
		public const long SfConnectTolerance = 8L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Closure may have changed.")]
		public const long SfClosure = 16L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Polarity may have changed.")]
		public const long SfPolarity = 32L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PerimeterLimitsEnabled may have changed.")]
		public const long SfPerimeterLimitsEnabled = 64L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PerimeterLimitMin may have changed.")]
		public const long SfPerimeterLimitMin = 128L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PerimeterLimitMax may have changed.")]
		public const long SfPerimeterLimitMax = 256L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RankMode may have changed.")]
		public const long SfRankMode = 512L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ProximityShape may have changed.")]
		public const long SfProximityShape = 1024L;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by MaxNumShapes may have changed.")]
		public const long SfMaxNumShapes = 2048L;

		/// <summary>
		/// Built once by getStateFlags and shared by every instance.
		/// </summary>
		private static StateFlagsCollection _stateFlags;

		/// <summary>
		/// Holds 1, the same value as SfContrastThreshold.
		/// </summary>
		private const long Sf0 = 1L;

		private static long forceInit;

		/// <summary>
		/// The only event chain this class keeps; it is guarded by the synchronized add and remove
		/// accessors.
		/// </summary>
		private CogChangedEventHandler changedHandlers;

		/// <summary>
		/// Throws ObjectDisposedException after disposal. Otherwise it creates the native operator
		/// through the shared factory on the first call and returns Com.
		/// </summary>
		[CogDocNone]
		internal virtual unsafe ICogShapeExtract_Disp* EnsureCom()
		{
			if (__disposed)
			{
				throw new ObjectDisposedException("CogShapeExtract");
			}
			if (Com == null)
			{
				attachCom((global::ICogShapeExtract_Disp*)CogShapeExtract.__factory.CreateInstance());
			}
			return Com;
		}

		/// <summary>
		/// Deserialization path: EnsureCom creates a blank native operator, Load fills it from
		/// info, and KeepAlive holds the wrapper until Load returns.
		/// </summary>
		private unsafe CogShapeExtract(SerializationInfo info, StreamingContext context)
		{
			global::NativeSerialization.Load((global::IUnknown*)this.EnsureCom(), info, context);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Leaves Com null; creation waits for the first EnsureCom call.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogShapeExtract()
		{
		}

		/// <summary>
		/// Adopts an existing native pointer through the base SetImpl.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogShapeExtract(IntPtr impl)
		{
			base.SetImpl(impl);
		}

		/// <summary>
		/// Creates the native operator if needed and returns its address.
		/// </summary>
		[CogDocNone]
		unsafe IntPtr IDaltaVanInternal.GetImpl()
		{
			nint d = (IntPtr)(void*)this.EnsureCom();
			return d;
		}

		/// <summary>
		/// Reached from Dispose(true); it releases the native operator just as the finalizer path
		/// does.
		/// </summary>
		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void DisposeManaged()
		{
			this.ReleaseNative();
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// Saves the native state first and clears HasChanged only for Persistence contexts, so a
		/// failed save leaves the change flag set.
		/// </summary>
		protected unsafe virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::NativeSerialization.Save((global::IUnknown*)this.EnsureCom(), info, context);
			if ((context.State & StreamingContextStates.Persistence) != 0)
			{
				((ICogHasChanged)this).HasChanged = false;
			}
			GC.KeepAlive(this);
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Copies by passing this instance to a constructor of this class; ICloneable.Clone
		/// forwards here.
		/// </summary>
		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			return new CogShapeExtract(this);
		}

		/// <summary>
		/// Synchronized on the type, so the shared collection is built at most once, even when
		/// several threads make their first call together.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			StateFlagsCollection result;
			if (CogShapeExtract._stateFlags == null)
			{
				CogShapeExtract._stateFlags = new StateFlagsCollection(typeof(CogShapeExtract));
				result = CogShapeExtract._stateFlags;
			}
			else
			{
				result = CogShapeExtract._stateFlags;
			}
			return result;
		}

		StateFlagsCollection ICogChangedEvent.StateFlags
		{
			get
			{
				return CogShapeExtract.getStateFlags();
			}
		}

		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed
		{
			// The instance lock keeps concurrent add and remove calls from overwriting each
			// other's result.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.changedHandlers = (CogChangedEventHandler)Delegate.Combine(this.changedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.changedHandlers = (CogChangedEventHandler)Delegate.Remove(this.changedHandlers, value);
			}
		}

		/// <summary>
		/// Reads the chain once into a local so a concurrent unsubscribe can't null it between the
		/// test and the call; with no subscribers, nothing is called.
		/// </summary>
		[SpecialName]
		protected virtual void raise_Changed(object sender, CogChangedEventArgs e)
		{
			CogChangedEventHandler d = this.changedHandlers;
			if (d != null)
			{
				d(sender, e);
			}
		}

		/// <summary>
		/// Either branch ends in ReleaseNative, so explicit disposal and finalization free the
		/// native operator the same way.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.ReleaseNative();
			}
		}

		/// <summary>
		/// Releases the native operator, then suppresses finalization so it isn't released a second
		/// time.
		/// </summary>
		sealed public override void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Wraps an existing native operator pointer in a new managed object and returns a GCHandle
		/// to it as an IntPtr. The handle keeps the wrapper reachable until it is freed.
		/// </summary>
		[CogDocNone]
		protected class CreatorClass : ICogComanagedCreator
		{
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				return (IntPtr)GCHandle.Alloc(new CogShapeExtract(impl));
			}
		}
	}
}
