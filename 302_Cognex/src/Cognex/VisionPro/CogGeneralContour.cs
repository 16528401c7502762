namespace Cognex.VisionPro
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;
    using Cognex.VisionPro.Implementation.Internal;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;
    using Cognex.VisionPro.Implementation;
#pragma warning disable 1591
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGeneralContour\"]/CONTENT' />")]
    [CogDocSummary("A general contour is a shape made up of a series of directed line and arc segmen" +
        "ts followed in order to go from \'start\' to \'end\' of the contour.  You build the " +
        "shape by adding segments, giving the geometry and start/end connectivity of each" +
        " one.")]
    [Serializable()]
    public partial class CogGeneralContour : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, System.ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, Cognex.VisionPro.ICogChangedEvent, Cognex.VisionPro.ICogShape, Cognex.VisionPro.ICogGraphic, Cognex.VisionPro.ICogGraphicInteractive, Cognex.VisionPro.ICogGraphicParentChild, Cognex.VisionPro.ICogGraphicHighlight
    {
        
        [CogDocNone()]
        protected static ccComFactory __factory;
        /// <summary>
        /// The raw pointer means nothing outside this process. Serialized state goes through
        /// NativeSerializer instead.
        /// </summary>
        [NonSerialized()]
        [CogDocNone()]
        protected unsafe ICogGeneralContour_Disp* __com;
        [CogDocNone()]
        protected bool __disposed;
        [CogDocNone()]
        protected static ICogComanagedCreator Creator;
        
        /// <summary>
        /// Each flag is a single bit of a long. The pen flags are bits 20 to 22, for example 2^20 =
        /// 1048576. The base graphic flags take bits 0 to 18, and the contour flags take bits 32 to
        /// 40.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by PenCount may have changed.")]
        public const long SfPenCount = 1048576;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by GetPenKey may have changed.")]
        public const long SfGetPenKey = 2097152;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by GetPenType may have changed.")]
        public const long SfGetPenType = 4194304;
        /// <summary>
        /// Built on first request by getStateFlags and shared by all instances.
        /// </summary>
        private static StateFlagsCollection _stateFlags;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by EnclosingRectangle may have changed.")]
        public const long SfEnclosingRectangle = 262144;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by SelectedSpaceName may have changed.")]
        public const long SfSelectedSpaceName = 1;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by Visible may have changed.")]
        public const long SfVisible = 2;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by Color may have changed.")]
        public const long SfColor = 4;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by LineStyle may have changed.")]
        public const long SfLineStyle = 8;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by LineWidthInScreenPixels may have changed.")]
        public const long SfLineWidthInScreenPixels = 16;
        private const long Sf0 = 4294967296;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by Interactive may have changed.")]
        public const long SfInteractive = 32;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by TipText may have changed.")]
        public const long SfTipText = 64;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by Selected may have changed.")]
        public const long SfSelected = 128;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by SelectedColor may have changed.")]
        public const long SfSelectedColor = 256;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by SelectedLineStyle may have changed.")]
        public const long SfSelectedLineStyle = 512;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by SelectedLineWidthInScreenPixels may have changed.")]
        public const long SfSelectedLineWidthInScreenPixels = 1024;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by DragColor may have changed.")]
        public const long SfDragColor = 2048;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by DragLineStyle may have changed.")]
        public const long SfDragLineStyle = 4096;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by DragLineWidthInScreenPixels may have changed.")]
        public const long SfDragLineWidthInScreenPixels = 8192;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by MouseCursor may have changed.")]
        public const long SfMouseCursor = 16384;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by GraphicDOFEnableBase may have changed.")]
        public const long SfGraphicDOFEnableBase = 32768;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by Parent may have changed.")]
        public const long SfParent = 65536;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by Children may have changed.")]
        public const long SfChildren = 131072;
        
        /// <summary>
        /// From here on the values exceed the int range. For example, 2^32 = 4294967296. Masks that
        /// test these bits must be long, or they overflow.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by GraphicDOFEnable may have changed.")]
        public const long SfGraphicDOFEnable = 4294967296;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by SegmentCount may have changed.")]
        public const long SfSegmentCount = 8589934592;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by VertexAdornment may have changed.")]
        public const long SfVertexAdornment = 17179869184;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by DirectionAdornment may have changed.")]
        public const long SfDirectionAdornment = 34359738368;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by Length may have changed.")]
        public const long SfLength = 68719476736;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by Closed may have changed.")]
        public const long SfClosed = 137438953472;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by HighlightColor may have changed.")]
        public const long SfHighlightColor = 274877906944;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by HighlightIndex may have changed.")]
        public const long SfHighlightIndex = 549755813888;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
            "returned by HighlightRequested may have changed.")]
        public const long SfHighlightRequested = 1099511627776;
        private static long forceInit;
        private CogSegmentsChangedEventHandler segmentsChangedHandler;
        private CogSegmentAddedEventHandler segmentAddedHandler;
        private CogSegmentsRemovedEventHandler segmentsRemovedHandler;
        private CogChangedEventHandler changedHandler;
        private CogDraggingEventHandler draggingHandler;
        private CogDraggingStoppedEventHandler draggingStoppedHandler;
        
        /// <summary>
        /// Creates the native object on first use and throws after disposal. Every native call,
        /// including serialization, passes through here.
        /// </summary>
        [CogDocNone()]
        internal virtual unsafe ICogGeneralContour_Disp* GetComPointer()
        {
            if ((__disposed))
            {
                throw new System.ObjectDisposedException("CogGeneralContour");
            }
            if ((__com == null))
            {
                this.attachCom(((ICogGeneralContour_Disp*)(__factory.CreateInstance())));
            }
            return __com;
        }
        
        /// <summary>
        /// GetComPointer first creates a fresh native object, then NativeSerializer fills it from
        /// the stored data. The order matters because the deserializer needs a live object to write
        /// into.
        /// </summary>
        private unsafe CogGeneralContour(SerializationInfo info, StreamingContext context)
        {
            NativeSerializer.Deserialize((IUnknown*)this.GetComPointer(), info, context);
            // Only a raw pointer was passed to native code. This keeps the wrapper, and so its
            // native object, from being collected before that call returns.
            GC.KeepAlive(this);
        }
        [CogDocSummary("Constructs a new instance of this class.")]
        public CogGeneralContour()
        {
        }
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogGeneralContour(System.IntPtr impl)
        {
            this.SetImpl(impl);
        }
        [CogDocNone()]
        unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            return ((System.IntPtr)(this.GetComPointer()));
        }
        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManaged()
        {
            this.ReleaseNative();
        }

        /// <summary>
        /// The explicit interface member forwards to the protected virtual method, so derived
        /// classes can extend serialization by overriding it.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }
        
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The native object is created here if it does not exist yet, so serializing a fresh
            // wrapper writes its default state.
            NativeSerializer.Serialize((IUnknown*)this.GetComPointer(), info, context);
            // HasChanged is cleared only when the stream is persistent storage. Cloning or
            // cross-process copies leave the changed state as it was.
            if (((context.State 
                        & StreamingContextStates.Persistence) 
                        != 0))
            {
                ((ICogHasChanged)(this)).HasChanged = false;
            }
            // Keeps the wrapper alive until the native serializer, which holds only the raw
            // pointer, has finished.
            GC.KeepAlive(this);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
        
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clon" +
            "e should override this method; other clients who wish to clone this instance sh" +
            "ould call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            // Deep copy through a constructor that takes the source instance. Derived classes must
            // override this, or their clones come back as the base type.
            return new CogGeneralContour(this);
        }
        
        /// <summary>
        /// Static synchronized means a type-wide lock. Two threads calling at once still build
        /// exactly one collection, and both get the same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if ((_stateFlags == null))
            {
                _stateFlags = new StateFlagsCollection(typeof(CogGeneralContour));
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
        
        [CogDocSummary("Occurs after a geometric property of one or more segments is changed in the gene" +
            "ral contour.")]
        public event CogSegmentsChangedEventHandler SegmentsChanged
        {
            // Add and remove lock the instance, so concurrent subscribers cannot lose each other's
            // update to the delegate field. The other events follow the same pattern.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.segmentsChangedHandler = ((CogSegmentsChangedEventHandler)(System.Delegate.Combine(this.segmentsChangedHandler, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.segmentsChangedHandler = ((CogSegmentsChangedEventHandler)(System.Delegate.Remove(this.segmentsChangedHandler, value)));
            }
        }
        [SpecialName()]
        protected void raise_SegmentsChanged(object value0, CogSegmentsChangedEventArgs value1)
        {
            // The field is copied to a local, so a concurrent remove between the null test and the
            // call cannot make the invocation hit null.
            CogSegmentsChangedEventHandler handler;
            handler = this.segmentsChangedHandler;
            if ((handler != null))
            {
                // Handlers run on the raising thread in subscription order. An exception in one
                // handler skips the handlers after it and propagates to the caller.
                handler(value0, value1);
            }
        }
        
        [CogDocSummary("Occurs after a segment is added to the general contour.")]
        public event CogSegmentAddedEventHandler SegmentAdded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.segmentAddedHandler = ((CogSegmentAddedEventHandler)(System.Delegate.Combine(this.segmentAddedHandler, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.segmentAddedHandler = ((CogSegmentAddedEventHandler)(System.Delegate.Remove(this.segmentAddedHandler, value)));
            }
        }
        [SpecialName()]
        protected void raise_SegmentAdded(object value0, CogSegmentAddedEventArgs value1)
        {
            CogSegmentAddedEventHandler handler;
            handler = this.segmentAddedHandler;
            if ((handler != null))
            {
                handler(value0, value1);
            }
        }
        
        [CogDocSummary("Occurs after one or more segments are deleted from the general contour.")]
        public event CogSegmentsRemovedEventHandler SegmentsRemoved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.segmentsRemovedHandler = ((CogSegmentsRemovedEventHandler)(System.Delegate.Combine(this.segmentsRemovedHandler, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.segmentsRemovedHandler = ((CogSegmentsRemovedEventHandler)(System.Delegate.Remove(this.segmentsRemovedHandler, value)));
            }
        }
        [SpecialName()]
        protected void raise_SegmentsRemoved(object value0, CogSegmentsRemovedEventArgs value1)
        {
            CogSegmentsRemovedEventHandler handler;
            handler = this.segmentsRemovedHandler;
            if ((handler != null))
            {
                handler(value0, value1);
            }
        }
        
        /// <summary>
        /// This event is virtual, unlike the segment events, so derived classes can replace how
        /// Changed subscriptions are stored.
        /// </summary>
        [CogDocSummary("Occurs when one or more parts of the object\'s state may have changed.")]
        public virtual event CogChangedEventHandler Changed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.changedHandler = ((CogChangedEventHandler)(System.Delegate.Combine(this.changedHandler, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.changedHandler = ((CogChangedEventHandler)(System.Delegate.Remove(this.changedHandler, value)));
            }
        }
        /// <summary>
        /// Listeners read the state flags in the arguments to learn which members may have changed.
        /// A clear bit means that member is unaffected.
        /// </summary>
        [SpecialName()]
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
        {
            CogChangedEventHandler handler;
            handler = this.changedHandler;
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
                this.draggingHandler = ((CogDraggingEventHandler)(System.Delegate.Combine(this.draggingHandler, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.draggingHandler = ((CogDraggingEventHandler)(System.Delegate.Remove(this.draggingHandler, value)));
            }
        }
        [SpecialName()]
        protected virtual void raise_Dragging(object value0, CogDraggingEventArgs value1)
        {
            CogDraggingEventHandler handler;
            handler = this.draggingHandler;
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
                this.draggingStoppedHandler = ((CogDraggingStoppedEventHandler)(System.Delegate.Combine(this.draggingStoppedHandler, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.draggingStoppedHandler = ((CogDraggingStoppedEventHandler)(System.Delegate.Remove(this.draggingStoppedHandler, value)));
            }
        }
        [SpecialName()]
        protected virtual void raise_DraggingStopped(object value0, CogDraggingEventArgs value1)
        {
            CogDraggingStoppedEventHandler handler;
            handler = this.draggingStoppedHandler;
            if ((handler != null))
            {
                handler(value0, value1);
            }
        }
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths release the native object. The managed path only routes the release
            // through DisposeManaged.
            if ((disposing == true))
            {
                this.DisposeManaged();
            }
            else
            {
                this.ReleaseNative();
            }
        }
        
        public sealed override void Dispose()
        {
            this.Dispose(true);
            // Finalization is suppressed because the native object is already released, so the
            // finalizer will not release it again.
            System.GC.SuppressFinalize(this);
        }
        [CogDocNone()]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual System.IntPtr CreateInstance(System.IntPtr impl)
            {
                // The returned pointer is a GCHandle that keeps the new wrapper reachable. The
                // native holder must free it, or the wrapper is never collected.
                return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)(new CogGeneralContour(impl)));
            }
        }
    }
}
