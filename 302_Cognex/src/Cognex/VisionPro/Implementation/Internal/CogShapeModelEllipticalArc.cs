/*
 * Holds a native elliptical-arc shape model as a typed pointer in __com and presents it as a
 * managed graphic, shape and model feature. The pointer is either handed in through the IntPtr
 * constructor and SetImpl or created on demand by GetComPointer from the static __factory.
 * GetComPointer throws once __disposed is set. Serialization, deserialization and GetImpl all go
 * through GetComPointer. The Changed and dragging events keep locked handler chains. The Sf
 * constants name the bits of a Changed mask, from graphic properties in the low word to arc
 * geometry above bit 31.
 */
using Cognex.VisionPro;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Implementation.Internal
{
    [Serializable]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/CONTENT' />")]
    [CogDocSummary("This shape model object can only be created using the MakeShapeModel method of CogEllipticalArc.")]
    public partial class CogShapeModelEllipticalArc : CogObjectBase, IDaltaVanInternal, IDisposable, ICogShapeModel, ICogModelFeature, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild
    {
        /// <summary>
        /// Leaves __com null; a native object appears only when GetComPointer is first called.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class.")]
        public CogShapeModelEllipticalArc() { }

        /// <summary>
        /// Deserialization constructor: GetComPointer finds __com null and creates a new native
        /// object, which DeserializeComObject then loads from info.
        /// </summary>
        private CogShapeModelEllipticalArc(SerializationInfo info, StreamingContext context)
        {
            unsafe { NativeModule.DeserializeComObject((IUnknown*)GetComPointer(), info, context); }
            // Prevents this wrapper from being finalized while the native object is still being
            // read from info.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Typed native pointer hiding the base field of the same name. It is kept out of field
        /// serialization because GetObjectData writes the native state itself. Null means nothing
        /// is attached yet.
        /// </summary>
        [NonSerialized]
        [CogDocNone]
        protected new unsafe ICogShapeModelEllipticalArc_Disp* __com;

        #region Public Events
        private CogChangedEventHandler   changedHandler;
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed
        {
            // The lock is this instance, so concurrent subscriptions cannot overwrite each other.
            // Each Combine or Remove yields a new delegate, leaving chains already read by raisers
            // intact.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { changedHandler = (CogChangedEventHandler)Delegate.Combine(changedHandler, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { changedHandler = (CogChangedEventHandler)Delegate.Remove(changedHandler, value); }
        }
        /// <summary>
        /// Reads the handler field once into a local, so unsubscription on another thread cannot
        /// turn the field null between check and call. A handler removed after that read can still
        /// be called once.
        /// </summary>
        [SpecialName]
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
        {   CogChangedEventHandler d = changedHandler;
            d?.Invoke(value0, value1); }

        private CogDraggingEventHandler   draggingHandler;
        [CogDocSummary("Occurs when an interactive graphic is being dragged.")]
        public virtual event CogDraggingEventHandler Dragging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { draggingHandler = (CogDraggingEventHandler)Delegate.Combine(draggingHandler, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { draggingHandler = (CogDraggingEventHandler)Delegate.Remove(draggingHandler, value); }
        }
        /// <summary>
        /// Same single-read pattern as raise_Changed.
        /// </summary>
        [SpecialName]
        protected virtual void raise_Dragging(object value0, CogDraggingEventArgs value1)
        {   CogDraggingEventHandler d = draggingHandler;
            d?.Invoke(value0, value1); }

        private CogDraggingStoppedEventHandler   draggingStoppedHandler;
        [CogDocSummary("Occurs after the drag operation of an interactive graphic is complete.")]
        public virtual event CogDraggingStoppedEventHandler DraggingStopped
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { draggingStoppedHandler = (CogDraggingStoppedEventHandler)Delegate.Combine(draggingStoppedHandler, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { draggingStoppedHandler = (CogDraggingStoppedEventHandler)Delegate.Remove(draggingStoppedHandler, value); }
        }
        /// <summary>
        /// Passes CogDraggingEventArgs, the argument type Dragging also uses, to DraggingStopped
        /// handlers.
        /// </summary>
        [SpecialName]
        protected virtual void raise_DraggingStopped(object value0, CogDraggingEventArgs value1)
        {   CogDraggingStoppedEventHandler d = draggingStoppedHandler;
            d?.Invoke(value0, value1); }
        #endregion

        /// <summary>
        /// Dispose() supplies true for A_0 and reaches ReleaseResources; false calls
        /// ReleaseNativeResources directly. ReleaseResources does only that too, so the two
        /// branches release the same way. U1 marshals the flag as a single byte.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseResources();
            }
            else
            {
                ReleaseNativeResources();
            }
        }

        /// <summary>
        /// Bits OR-ed into a Changed mask for each property that may have changed; a handler tests
        /// one with a bitwise AND. The graphic properties here use bits 0 through 18, one fewer
        /// than the ellipse model, which also has CreateRLE at bit 19.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName may have changed.")]
        public const long SfSelectedSpaceName = 0x00000001;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Visible may have changed.")]
        public const long SfVisible = 0x00000002;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Color may have changed.")]
        public const long SfColor = 0x00000004;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineStyle may have changed.")]
        public const long SfLineStyle = 0x00000008;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineWidthInScreenPixels may have changed.")]
        public const long SfLineWidthInScreenPixels = 0x00000010;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Interactive may have changed.")]
        public const long SfInteractive = 0x00000020;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TipText may have changed.")]
        public const long SfTipText = 0x00000040;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Selected may have changed.")]
        public const long SfSelected = 0x00000080;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedColor may have changed.")]
        public const long SfSelectedColor = 0x00000100;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineStyle may have changed.")]
        public const long SfSelectedLineStyle = 0x00000200;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineWidthInScreenPixels may have changed.")]
        public const long SfSelectedLineWidthInScreenPixels = 0x00000400;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragColor may have changed.")]
        public const long SfDragColor = 0x00000800;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineStyle may have changed.")]
        public const long SfDragLineStyle = 0x00001000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineWidthInScreenPixels may have changed.")]
        public const long SfDragLineWidthInScreenPixels = 0x00002000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MouseCursor may have changed.")]
        public const long SfMouseCursor = 0x00004000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnableBase may have changed.")]
        public const long SfGraphicDOFEnableBase = 0x00008000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Parent may have changed.")]
        public const long SfParent = 0x00010000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Children may have changed.")]
        public const long SfChildren = 0x00020000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EnclosingRectangle may have changed.")]
        public const long SfEnclosingRectangle = 0x00040000;

        /// <summary>
        /// Equals SfGraphicDOFEnable, bit 32, the first bit past the low word, so all constants are
        /// declared long. Geometry bits for the arc start here.
        /// </summary>
        private const long Sf0 = 0x0000000100000000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnable may have changed.")]
        public const long SfGraphicDOFEnable = 0x0000000100000000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterX may have changed.")]
        public const long SfCenterX = 0x0000000200000000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterY may have changed.")]
        public const long SfCenterY = 0x0000000400000000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RadiusX may have changed.")]
        public const long SfRadiusX = 0x0000000800000000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RadiusY may have changed.")]
        public const long SfRadiusY = 0x0000001000000000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Rotation may have changed.")]
        public const long SfRotation = 0x0000002000000000;

        /// <summary>
        /// AngleStart takes bit 38, which CogShapeModelEllipse uses for Area, so a mask must be
        /// read with the constants of the class that raised it. Example: AngleStart and AngleSpan
        /// changing together give 0x0000004000000000 | 0x0000008000000000 = 0x000000C000000000.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AngleStart may have changed.")]
        public const long SfAngleStart = 0x0000004000000000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AngleSpan may have changed.")]
        public const long SfAngleSpan = 0x0000008000000000;

        /// <summary>
        /// ArcLength, StartX, StartY, EndX and EndY follow in bits 40 through 44. Moving either
        /// endpoint can therefore set several of these bits in one mask.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ArcLength may have changed.")]
        public const long SfArcLength = 0x0000010000000000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StartX may have changed.")]
        public const long SfStartX = 0x0000020000000000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StartY may have changed.")]
        public const long SfStartY = 0x0000040000000000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EndX may have changed.")]
        public const long SfEndX = 0x0000080000000000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EndY may have changed.")]
        public const long SfEndY = 0x0000100000000000;

        /// <summary>
        /// Weight and Polarity use bits 23 and 24 of the low word, the same bits as in the ellipse
        /// model.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Weight may have changed.")]
        public const long SfWeight = 0x00800000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Polarity may have changed.")]
        public const long SfPolarity = 0x01000000;

        /// <summary>
        /// The start-point, end-point and direction adornments take bits 45, 46 and 47, the highest
        /// bits used here.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StartPointAdornment may have changed.")]
        public const long SfStartPointAdornment = 0x0000200000000000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EndPointAdornment may have changed.")]
        public const long SfEndPointAdornment = 0x0000400000000000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DirectionAdornment may have changed.")]
        public const long SfDirectionAdornment = 0x0000800000000000;

        /// <summary>
        /// PolarityAdornment and SubFeatureCount return to the low word at bits 25 and 26.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PolarityAdornment may have changed.")]
        public const long SfPolarityAdornment = 0x02000000;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SubFeatureCount may have changed.")]
        public const long SfSubFeatureCount = 0x04000000;

        /// <summary>
        /// Shared by all instances; GetComPointer uses it to create a native arc object whenever
        /// __com is null.
        /// </summary>
        [CogDocNone]
        protected new static ccComFactory __factory;

        /// <summary>
        /// Hides the base field of the same name and starts false; GetComPointer reads this field
        /// to decide whether to throw.
        /// </summary>
        [CogDocNone]
        protected new bool __disposed = false;

        [CogDocNone]
        protected static ICogComanagedCreator Creator;

        /// <summary>
        /// CreateInstance wraps impl in a new CogShapeModelEllipticalArc and returns a normal
        /// GCHandle to it, cast to IntPtr. The wrapper stays alive until the receiver frees that
        /// handle with GCHandle.Free.
        /// </summary>
        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                return (IntPtr)GCHandle.Alloc(new CogShapeModelEllipticalArc(impl));
            }
        }

        /// <summary>
        /// Lazily created by getStateFlags and shared across all instances of this type.
        /// </summary>
        private static StateFlagsCollection _stateFlags;

        private static long forceInit;

        /// <summary>
        /// Throws ObjectDisposedException after disposal. On first use it creates a native instance
        /// from __factory and attaches it; later calls return the attached pointer.
        /// </summary>
        [CogDocNone]
        internal new virtual unsafe ICogShapeModelEllipticalArc_Disp* GetComPointer()
        {
            if (__disposed)
            {   throw new ObjectDisposedException("CogShapeModelEllipticalArc"); }
            if (__com == null)                                              { attachCom((ICogShapeModelEllipticalArc_Disp*)__factory.CreateInstance()); }
            return ((ICogShapeModelEllipticalArc_Disp*)__com);
        }

        /// <summary>
        /// Gives out the native pointer as an IntPtr. Because it calls GetComPointer, it may create
        /// the native object and throws after disposal.
        /// </summary>
        [CogDocNone]
        IntPtr IDaltaVanInternal.GetImpl()
        {
            IntPtr d;
            unsafe { d = new IntPtr(GetComPointer()); }
            return d;
        }

        #region SetImpl(IntPtr impl)
        /// <summary>
        /// Used by CreatorClass to wrap a native pointer from outside; impl is handed straight to
        /// SetImpl.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogShapeModelEllipticalArc(IntPtr impl) {
            SetImpl(impl);
        }
        #endregion
        #region getStateFlags()
        /// <summary>
        /// A static Synchronized method locks on the type, so simultaneous first calls still leave
        /// a single shared collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null)
            {   _stateFlags = new StateFlagsCollection(typeof(CogShapeModelEllipticalArc)); }
            return _stateFlags;
        }
        StateFlagsCollection ICogChangedEvent.StateFlags => getStateFlags();
        #endregion

        /// <summary>
        /// Delegates to a constructor taking the source instance. ICloneable.Clone forwards here,
        /// so a derived override is honoured.
        /// </summary>
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone() { return new CogShapeModelEllipticalArc(this);}

        object ICloneable.Clone() { return Clone(); }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) { GetObjectData(info, context); }
        /// <summary>
        /// Serializes the native object into info. With a Persistence context, such as writing to a
        /// file, HasChanged is reset so the object counts as saved; with other contexts, for
        /// example Clone, the flag is kept.
        /// </summary>
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            unsafe { NativeModule.SerializeComObject((IUnknown*)GetComPointer(), info, context); }
            if ((context.State & StreamingContextStates.Persistence) != 0)
            {
                ((ICogHasChanged)this).HasChanged = false;
            }
            // Holds the wrapper alive until the native serialization call has returned.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sealed, so subclasses customize disposal through Dispose(bool). SuppressFinalize keeps
        /// any finalizer from running after the native release.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Does nothing beyond the native release, so explicit and non-explicit disposal are
        /// equivalent in this class.
        /// </summary>
        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void ReleaseResources()
        {
            ReleaseNativeResources();
        }
    }// CogShapeModelEllipticalArc
}// Cognex.VisionPro.Implementation.Internal
