#pragma warning disable 108	// new keyword hiding
#pragma warning disable 114	// new keyword hiding
namespace Cognex.VisionPro
{
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogCoordinateAxes"]/CONTENT' />
    [global::System.ComponentModel.Editor("Cognex.VisionPro.CogCoordinateAxesEditV2, Cognex.VisionPro.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogCoordinateAxes""]/CONTENT' />")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Class that represents a pair of coordinate axes.")]
    [global::System.Serializable()]
    public partial class CogCoordinateAxes : global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable, global::Cognex.VisionPro.Implementation.ICogHasChanged, ICogChangedEvent, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild
    {
        /// <summary>
        /// This is static, so all instances obtain their native objects from the same factory.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        [global::System.NonSerialized()]
        protected unsafe global::ICogCoordinateAxes_Disp* ComPointer;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected bool __disposed;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        internal virtual unsafe global::ICogCoordinateAxes_Disp* GetComPointer()
        {
            // Once __disposed is set, every path that needs the native object fails here,
            // including serialization, GetImpl and the deserialization constructor.
            if (__disposed)
                throw new global::System.ObjectDisposedException(@"CogCoordinateAxes");
            // The native object is created lazily on first use through the shared factory. A
            // default-constructed wrapper holds no native object until some member needs one.
            if (ComPointer == null)
                attachCom((global::ICogCoordinateAxes_Disp*)CogCoordinateAxes.__factory.CreateInstance());
            return ComPointer;
        }
        /// <summary>
        /// The formatter calls this private constructor because the class implements ISerializable.
        /// </summary>
        private unsafe CogCoordinateAxes(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // GetComPointer creates a fresh native object here, because the pointer field is not
            // serialized. The saved state in info is then passed to that new object.
            global::Module1.bdq(((global::IUnknown*)(GetComPointer())), info, context);
            // Keeps this wrapper reachable until the native call above has returned. Without it,
            // the finalizer could run cnn while the call is still using the pointer.
            global::System.GC.KeepAlive(this);
        }
        private static StateFlagsCollection _stateFlags;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by EnclosingRectangle
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by EnclosingRectangle may have changed.")]
        public const long SfEnclosingRectangle = 262144;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName may have changed.")]
        public const long SfSelectedSpaceName = 1;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Visible may
        /// have
        /// changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Visible may have changed.")]
        public const long SfVisible = 2;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Color may
        /// have
        /// changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Color may have changed.")]
        public const long SfColor = 4;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by LineStyle
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by LineStyle may have changed.")]
        public const long SfLineStyle = 8;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by LineWidthInScreenPixels
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by LineWidthInScreenPixels may have changed.")]
        public const long SfLineWidthInScreenPixels = 16;
        /// <summary>
        /// This has the same value as SfGraphicDOFEnable, 2^32 = 4294967296, so a test against
        /// either constant matches the same bit.
        /// </summary>
        private const long Sf0 = 4294967296;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Interactive
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Interactive may have changed.")]
        public const long SfInteractive = 32;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by TipText
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by TipText may have changed.")]
        public const long SfTipText = 64;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Selected
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Selected may have changed.")]
        public const long SfSelected = 128;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedColor
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedColor may have changed.")]
        public const long SfSelectedColor = 256;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineStyle
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineStyle may have changed.")]
        public const long SfSelectedLineStyle = 512;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineWidthInScreenPixels
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineWidthInScreenPixels may have changed.")]
        public const long SfSelectedLineWidthInScreenPixels = 1024;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by DragColor
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by DragColor may have changed.")]
        public const long SfDragColor = 2048;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineStyle
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineStyle may have changed.")]
        public const long SfDragLineStyle = 4096;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineWidthInScreenPixels
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineWidthInScreenPixels may have changed.")]
        public const long SfDragLineWidthInScreenPixels = 8192;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by MouseCursor
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by MouseCursor may have changed.")]
        public const long SfMouseCursor = 16384;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnableBase
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnableBase may have changed.")]
        public const long SfGraphicDOFEnableBase = 32768;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Parent may
        /// have
        /// changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Parent may have changed.")]
        public const long SfParent = 65536;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Children
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Children may have changed.")]
        public const long SfChildren = 131072;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnable
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnable may have changed.")]
        public const long SfGraphicDOFEnable = 4294967296;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by OriginX
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by OriginX may have changed.")]
        public const long SfOriginX = 8589934592;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by OriginY
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by OriginY may have changed.")]
        public const long SfOriginY = 17179869184;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by XAxisLength
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by XAxisLength may have changed.")]
        public const long SfXAxisLength = 34359738368;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Aspect
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Aspect may have changed.")]
        public const long SfAspect = 68719476736;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Rotation
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Rotation may have changed.")]
        public const long SfRotation = 137438953472;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Skew may
        /// have
        /// changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Skew may have changed.")]
        public const long SfSkew = 274877906944;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by XAxisLabel
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by XAxisLabel may have changed.")]
        public const long SfXAxisLabel = 549755813888;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by YAxisLabel
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by YAxisLabel may have changed.")]
        public const long SfYAxisLabel = 1099511627776;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by DisplayMode
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by DisplayMode may have changed.")]
        public const long SfDisplayMode = 2199023255552;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by DisplayedScaleFactorX
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by DisplayedScaleFactorX may have changed.")]
        public const long SfDisplayedScaleFactorX = 4398046511104;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by DisplayedScaleFactorY
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by DisplayedScaleFactorY may have changed.")]
        public const long SfDisplayedScaleFactorY = 8796093022208;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by DisplayedXAxisLength
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by DisplayedXAxisLength may have changed.")]
        public const long SfDisplayedXAxisLength = 17592186044416;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by DisplayedAspect
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by DisplayedAspect may have changed.")]
        public const long SfDisplayedAspect = 35184372088832;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by XAxisEndPointAdornment
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by XAxisEndPointAdornment may have changed.")]
        public const long SfXAxisEndPointAdornment = 70368744177664;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by YAxisEndPointAdornment
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by YAxisEndPointAdornment may have changed.")]
        public const long SfYAxisEndPointAdornment = 140737488355328;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Transform
        /// may
        /// have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Transform may have changed.")]
        public const long SfTransform = 281474976710656;

        /// <summary>
        /// Every instance returns the same shared collection.
        /// </summary>
        StateFlagsCollection ICogChangedEvent.StateFlags { get { return getStateFlags(); } }
        /// <summary>
        /// A static synchronized method locks on the type, so two threads racing on first use still
        /// build only one collection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            // The collection is built once per process and shared by every instance of this class.
            if (_stateFlags == null)
                _stateFlags = new StateFlagsCollection(typeof(CogCoordinateAxes));
            return _stateFlags;
        }
        /// <summary>
        /// Occurs when one or more parts of the object's state may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Occurs when one or more parts of the object's state may have changed.")]
        public virtual event global::Cognex.VisionPro.CogChangedEventHandler Changed { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {changedHandlers=(global::Cognex.VisionPro.CogChangedEventHandler)global::System.Delegate.Combine(changedHandlers, value);} [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove{changedHandlers=(global::Cognex.VisionPro.CogChangedEventHandler)global::System.Delegate.Remove(changedHandlers, value);}}
        /// <summary>
        /// The add and remove accessors are synchronized on this instance, so concurrent
        /// subscribers cannot lose each other's Delegate.Combine result.
        /// </summary>
        private global::Cognex.VisionPro.CogChangedEventHandler changedHandlers;
        [global::System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_Changed(global::System.Object value0, global::Cognex.VisionPro.CogChangedEventArgs value1)
        {
            // The handler list is copied to a local first, so a concurrent remove cannot make it
            // null between the check and the call.
            var d = changedHandlers;
            if (d != null)
                d(value0, value1);
        }
        /// <summary>
        /// Occurs when an interactive graphic is being dragged.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Occurs when an interactive graphic is being dragged.")]
        public virtual event global::Cognex.VisionPro.CogDraggingEventHandler Dragging { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {draggingHandlers=(global::Cognex.VisionPro.CogDraggingEventHandler)global::System.Delegate.Combine(draggingHandlers, value);} [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove{draggingHandlers=(global::Cognex.VisionPro.CogDraggingEventHandler)global::System.Delegate.Remove(draggingHandlers, value);}}
        /// <summary>
        /// The add and remove accessors are synchronized on this instance, so concurrent
        /// subscribers cannot lose each other's Delegate.Combine result.
        /// </summary>
        private global::Cognex.VisionPro.CogDraggingEventHandler draggingHandlers;
        [global::System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_Dragging(global::System.Object value0, global::Cognex.VisionPro.CogDraggingEventArgs value1)
        {
            // The handler list is copied to a local first, so a concurrent remove cannot make it
            // null between the check and the call.
            var d = draggingHandlers;
            if (d != null)
                d(value0, value1);
        }
        /// <summary>
        /// Occurs after the drag operation of an interactive graphic is complete.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Occurs after the drag operation of an interactive graphic is complete.")]
        public virtual event global::Cognex.VisionPro.CogDraggingStoppedEventHandler DraggingStopped { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {draggingStoppedHandlers=(global::Cognex.VisionPro.CogDraggingStoppedEventHandler)global::System.Delegate.Combine(draggingStoppedHandlers, value);} [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove{draggingStoppedHandlers=(global::Cognex.VisionPro.CogDraggingStoppedEventHandler)global::System.Delegate.Remove(draggingStoppedHandlers, value);}}
        /// <summary>
        /// The add and remove accessors are synchronized on this instance, so concurrent
        /// subscribers cannot lose each other's Delegate.Combine result.
        /// </summary>
        private global::Cognex.VisionPro.CogDraggingStoppedEventHandler draggingStoppedHandlers;
        [global::System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_DraggingStopped(global::System.Object value0, global::Cognex.VisionPro.CogDraggingEventArgs value1)
        {
            // The handler list is copied to a local first, so a concurrent remove cannot make it
            // null between the check and the call.
            var d = draggingStoppedHandlers;
            if (d != null)
                d(value0, value1);
        }
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void ReleaseManaged()
        {
            // Managed release goes through the same cnn call as the finalizer path.
            cnn();
        }
        /// <summary>
        /// Forwards to the protected virtual overload so that derived classes can extend what gets
        /// serialized.
        /// </summary>
        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            GetObjectData(info, context);
        }
        /// <summary>
        /// Implementation of ISerializable.GetObjectData to serialize the contents of the object.
        /// </summary>
        protected virtual unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::Module1.bdp(((global::IUnknown*)(GetComPointer())), info, context);
            // HasChanged is cleared only when the context includes the Persistence flag. For
            // example, a context of Persistence (8) clears it, while Clone (64) alone leaves it as
            // it was, so a deep copy does not mark the source as saved.
            if ((context.State & global::System.Runtime.Serialization.StreamingContextStates.Persistence) != 0)
                ((global::Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;
            // Same reason as in the deserialization constructor: the wrapper must outlive the
            // native call made through its pointer.
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Constructs a new instance of this class.")]
        public CogCoordinateAxes()
        {
        }
        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Constructs a new instance of this class using com pointer.")]
        public CogCoordinateAxes(global::System.IntPtr impl)
        {
            // CreatorClass uses this constructor to wrap a pointer that comes from the native
            // side.
            this.SetImpl(impl);
        }
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
            {
                // The GCHandle is allocated as a normal (strong) handle and is not freed here. The
                // new wrapper therefore stays reachable until whoever receives this IntPtr frees
                // the handle.
                return global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(new global::Cognex.VisionPro.CogCoordinateAxes(impl)));
            }
        }
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            // Creates the native object if none exists yet, and throws once disposed. The caller
            // gets the raw pointer, not a new reference owned by this wrapper.
            global::System.IntPtr retval = new global::System.IntPtr(GetComPointer());
            return retval;
        }
        /// <summary>
        /// This is sealed, so derived classes change cleanup by overriding Dispose(bool) instead.
        /// </summary>
        public sealed override void Dispose()
        {
            this.Dispose(true);
            // The native side has already been released through Dispose(true), so the finalizer
            // must not run it again.
            global::System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// When A_0 is true the native side is released through ReleaseManaged and the method
        /// returns, so base.Finalize runs only on the false path. On that path cnn is called first,
        /// and base.Finalize still runs from the finally block if cnn throws.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.ReleaseManaged();
                return;
            }
            this.cnn();
        }
        /// <summary>
        /// Forwards to the protected virtual Clone so that a derived class can return its own type.
        /// </summary>
        object global::System.ICloneable.Clone()
        {
            return Clone();
        }
        /// <summary>
        /// Returns a deep copy of this class instance.  Derived classes that implement Clone should override
        /// this
        /// method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            // The copying itself is done by the constructor that takes an instance of this class.
            return new global::Cognex.VisionPro.CogCoordinateAxes(this);
        }
        /// <summary>
        /// The field exists so that ForceInitFunc runs during type initialization. Its value is
        /// never read here.
        /// </summary>
        static long forceInit = CogCoordinateAxes.ForceInitFunc();
    } // class CogCoordinateAxes
} // namespace Cognex.VisionPro
#pragma warning restore 108	// new keyword hiding
#pragma warning restore 114	// new keyword hiding
