/*
 * Wraps a native circular-arc shape behind a managed class. Every native access goes through
 * GetComInstance, which creates the native instance through the shared factory the first time it
 * is needed and throws once __disposed is set. Serialization, the deserializing constructor, the
 * interop pointer getter and Clone all reach the native object that way. The Changed, Dragging and
 * DraggingStopped events keep their handler lists in per-instance fields. The Sf constants are bit
 * flags naming which property may have changed, and one lazily built StateFlagsCollection, shared
 * by all instances, is exposed through ICogChangedEvent.
 */
namespace Cognex.VisionPro
{
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Windows.Forms;

    [CogDocSummary("A circular arc is a portion of a circle.  You specify this shape using the usual circle parameters and two more: AngleStart and AngleSpan.  AngleStart defines the angle at which the arc begins and AngleSpan defines the angular extent of the arc."), CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogCircularArc\"]/CONTENT' />"), Serializable]
    public partial class CogCircularArc : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild
    {
        /// <summary>
        /// Raw pointer to the native arc. It is NonSerialized because a pointer has no meaning once
        /// the object is restored elsewhere, so the state travels through GetObjectData and the
        /// deserializing constructor instead. It starts null, and GetComInstance fills it on first
        /// use if nothing else has.
        /// </summary>
        [NonSerialized]
        [CogDocNone]
        protected unsafe ICogCircularArc_Disp* ComPointer;
        /// <summary>
        /// Static factory shared by all instances; GetComInstance calls its CreateInstance to make
        /// a native arc when ComPointer is still null.
        /// </summary>
        [CogDocNone]
        protected static ccComFactory __factory;
        /// <summary>
        /// Read by GetComInstance, which throws ObjectDisposedException once this is true.
        /// </summary>
        [CogDocNone]
        protected bool __disposed;
        [CogDocNone]
        protected static ICogComanagedCreator Creator;
        /// <summary>
        /// Created on the first call to getStateFlags and then shared by every instance of the
        /// class.
        /// </summary>
        private static StateFlagsCollection _stateFlags;
        /// <summary>
        /// Each Sf constant is a distinct power of two, so several can be ORed into one mask; for
        /// example SfCenterX | SfRadius is 0x200000000 | 0x800000000 = 0xA00000000.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName may have changed.")]
        public const long SfSelectedSpaceName = 1L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Visible may have changed.")]
        public const long SfVisible = 2L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Color may have changed.")]
        public const long SfColor = 4L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineStyle may have changed.")]
        public const long SfLineStyle = 8L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineWidthInScreenPixels may have changed.")]
        public const long SfLineWidthInScreenPixels = 0x10L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Interactive may have changed.")]
        public const long SfInteractive = 0x20L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TipText may have changed.")]
        public const long SfTipText = 0x40L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Selected may have changed.")]
        public const long SfSelected = 0x80L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedColor may have changed.")]
        public const long SfSelectedColor = 0x100L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineStyle may have changed.")]
        public const long SfSelectedLineStyle = 0x200L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineWidthInScreenPixels may have changed.")]
        public const long SfSelectedLineWidthInScreenPixels = 0x400L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragColor may have changed.")]
        public const long SfDragColor = 0x800L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineStyle may have changed.")]
        public const long SfDragLineStyle = 0x1000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineWidthInScreenPixels may have changed.")]
        public const long SfDragLineWidthInScreenPixels = 0x2000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MouseCursor may have changed.")]
        public const long SfMouseCursor = 0x4000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Parent may have changed.")]
        public const long SfParent = 0x10000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Children may have changed.")]
        public const long SfChildren = 0x20000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EnclosingRectangle may have changed.")]
        public const long SfEnclosingRectangle = 0x40000L;
        /// <summary>
        /// GraphicDOFEnableBase takes 0x8000, the bit just below SfParent. No values from 0x80000
        /// up to 0x80000000 are assigned in this class.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnableBase may have changed.")]
        public const long SfGraphicDOFEnableBase = 0x8000L;
        /// <summary>
        /// Same value as SfGraphicDOFEnable, the lowest of the bits from 0x100000000 upward.
        /// </summary>
        private const long Sf0 = 0x100000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnable may have changed.")]
        public const long SfGraphicDOFEnable = 0x100000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterX may have changed.")]
        public const long SfCenterX = 0x200000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterY may have changed.")]
        public const long SfCenterY = 0x400000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Radius may have changed.")]
        public const long SfRadius = 0x800000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AngleStart may have changed.")]
        public const long SfAngleStart = 0x1000000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AngleSpan may have changed.")]
        public const long SfAngleSpan = 0x2000000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ArcLength may have changed.")]
        public const long SfArcLength = 0x4000000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StartX may have changed.")]
        public const long SfStartX = 0x8000000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StartY may have changed.")]
        public const long SfStartY = 0x10000000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EndX may have changed.")]
        public const long SfEndX = 0x20000000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EndY may have changed.")]
        public const long SfEndY = 0x40000000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MidpointX may have changed.")]
        public const long SfMidpointX = 0x80000000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MidpointY may have changed.")]
        public const long SfMidpointY = 0x100000000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StartPointAdornment may have changed.")]
        public const long SfStartPointAdornment = 0x200000000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EndPointAdornment may have changed.")]
        public const long SfEndPointAdornment = 0x400000000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DirectionAdornment may have changed.")]
        public const long SfDirectionAdornment = 0x800000000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DisplayMode may have changed.")]
        public const long SfDisplayMode = 0x1000000000000L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DisplayedRadiusInScreenPixels may have changed.")]
        public const long SfDisplayedRadiusInScreenPixels = 0x2000000000000L;
        private static long forceInit;
        /// <summary>
        /// Delegate lists for the three events; the synchronized add and remove accessors replace
        /// them while holding the instance lock.
        /// </summary>
        private CogChangedEventHandler changedHandlers;
        private CogDraggingEventHandler draggingHandlers;
        private CogDraggingStoppedEventHandler draggingStoppedHandlers;

        [CogDocNone]
        internal virtual unsafe ICogCircularArc_Disp* GetComInstance()
        {
            // Checked first, so a disposed object never creates a fresh native instance.
            if (__disposed)
            {
                throw new ObjectDisposedException("CogCircularArc");
            }
			// Lazy creation: a default-constructed arc has no native object until some member asks
			// for one, and the first such call creates it through the factory and attachCom.
			if (ComPointer == null)
			{
				attachCom((ICogCircularArc_Disp*)__factory.CreateInstance());
			}
			return ComPointer;
        }

        /// <summary>
        /// Deserializing constructor called by the runtime serializer. It first obtains a native
        /// instance through GetComInstance, then hands that instance and the serialized data to
        /// Module1.bdq.
        /// </summary>
        private unsafe CogCircularArc(SerializationInfo info, StreamingContext context)
        {
            Module1.bdq((IUnknown*)this.GetComInstance(), info, context);
            // Keeps this wrapper reachable until the call through the raw pointer has returned.
            GC.KeepAlive(this);
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogCircularArc()
        {
        }

        /// <summary>
        /// Wraps an existing native pointer instead of creating one; CreatorClass builds instances
        /// through this overload.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogCircularArc(System.IntPtr impl)
        {
            SetImpl(impl);
        }

        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            // Goes through GetComInstance, so asking for the pointer creates the native instance
            // if needed and throws after disposal.
            IntPtr num= new IntPtr(GetComInstance());
            return num;
        }

        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManaged()
        {
            // This is the same call the false branch of Dispose(bool) makes, so both disposal
            // paths release the same way.
            this.cnd();
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Forwards to the protected virtual overload, so derived classes can extend
            // serialization by overriding it.
            this.GetObjectData(info, context);
        }

        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.bdp((IUnknown*)this.GetComInstance(), info, context);
            // Only a Persistence context, such as saving to a file, marks the object unchanged
            // afterwards; contexts without that flag, such as Clone, leave HasChanged as it was.
            if ((context.State & StreamingContextStates.Persistence) != 0)
            {
                Cognex.VisionPro.Implementation.ICogHasChanged changeds = this;
                changeds.HasChanged = false;
            }
            // Keeps this wrapper reachable until the native serialization call has finished.
            GC.KeepAlive(this);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            // Builds the copy through the constructor that takes another CogCircularArc.
            return new CogCircularArc(this);
        }

        /// <summary>
        /// Synchronized on a static method locks on the type, so two threads racing on the first
        /// call create only one collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if ((_stateFlags == null))
            {
                _stateFlags = new StateFlagsCollection(typeof(CogCircularArc));
            }
            return _stateFlags;
        }

        StateFlagsCollection ICogChangedEvent.StateFlags
        {
            get
            {
                return CogCircularArc.getStateFlags();
            }
        }

        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed
        {
            // Combine appends the handler. Adding the same delegate twice makes it run twice, and
            // Remove takes out only its last matching entry.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.changedHandlers = ((CogChangedEventHandler)Delegate.Combine(this.changedHandlers, value));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.changedHandlers = ((CogChangedEventHandler)Delegate.Remove(this.changedHandlers, value));
            }
        }

        [SpecialName]
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
        {
            // The field is copied first, so a remove on another thread between the null check and
            // the call cannot leave a null delegate to invoke.
            CogChangedEventHandler handler = this.changedHandlers;
            if ((handler != null))
            {
                handler(value0, value1);
            }
        }

        [CogDocSummary("Occurs when an interactive graphic is being dragged.")]
        public virtual event CogDraggingEventHandler Dragging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.draggingHandlers = ((CogDraggingEventHandler)Delegate.Combine(this.draggingHandlers, value));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.draggingHandlers = ((CogDraggingEventHandler)Delegate.Remove(this.draggingHandlers, value));
            }
        }

        [SpecialName]
        protected virtual void raise_Dragging(object value0, CogDraggingEventArgs value1)
        {
            // Same local-copy pattern as raise_Changed, guarding against a concurrent remove.
            CogDraggingEventHandler handler = this.draggingHandlers;
            if ((handler != null))
            {
                handler(value0, value1);
            }
        }

        [CogDocSummary("Occurs after the drag operation of an interactive graphic is complete.")]
        public virtual event CogDraggingStoppedEventHandler DraggingStopped
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.draggingStoppedHandlers = ((CogDraggingStoppedEventHandler)Delegate.Combine(this.draggingStoppedHandlers, value));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.draggingStoppedHandlers = ((CogDraggingStoppedEventHandler)Delegate.Remove(this.draggingStoppedHandlers, value));
            }
        }

        /// <summary>
        /// Takes CogDraggingEventArgs, the same argument type as raise_Dragging, and copies the
        /// handler field for the same reason.
        /// </summary>
        [SpecialName]
        protected virtual void raise_DraggingStopped(object value0, CogDraggingEventArgs value1)
        {
            CogDraggingStoppedEventHandler handler = this.draggingStoppedHandlers;
            if ((handler != null))
            {
                handler(value0, value1);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // True comes from the public Dispose. Both branches end in cnd, the true branch
            // through DisposeManaged.
            if (A_0)
            {
                this.DisposeManaged();
            }
            else
            {
                this.cnd();
            }
        }

        public sealed override void Dispose()
        {
            this.Dispose(true);
            // Called after cleanup, so the runtime does not run a finalizer for this object
            // afterwards.
            GC.SuppressFinalize(this);
        }

        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // GCHandle.Alloc makes a normal handle that keeps the new wrapper alive until the
                // holder frees it. The returned IntPtr is that handle, not the native pointer
                // passed in.
                return GCHandle.ToIntPtr(GCHandle.Alloc(new CogCircularArc(impl)));
            }
        }
    }
}
