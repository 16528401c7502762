namespace Cognex.VisionPro
{
    /// <summary>
    /// Reads a CAD file to obtain collections of shapes.
    /// </summary>
    [global::System.Serializable()]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Class that reads a CAD file to obtain collections of shapes by using the GetShape..." +
        ". methods, which optionally can connect open shapes into longer contours. A file" +
        " must be open before using these methods. All splines will be approximated.")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexCore.merged.xml\' path=\'//interface[@name=\"ICogCADFile\"]/CONTEN" +
        "T\' />")]
    public partial class CogCADFile : global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable, global::Cognex.VisionPro.Implementation.ICogHasChanged, global::Cognex.VisionPro.ICogChangedEvent
    {
        /// <summary>
        /// Static and shared by every CogCADFile, so each lazily created native object comes from
        /// the same factory.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected unsafe new static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory = null;
        /// <summary>
        /// The raw pointer is only valid inside this process, so it is kept out of serialization.
        /// Native state travels through GetObjectData and the deserialization constructor instead.
        /// </summary>
        [global::System.NonSerialized()]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected unsafe new global::ICogCADFile_Disp* __com = null;
        /// <summary>
        /// Hides the base field of the same name. _com() reads this one.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected new bool __disposed = false;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected new static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator = null;
        private static StateFlagsCollection _stateFlags;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        internal virtual unsafe global::ICogCADFile_Disp* _com()
        {
            // The disposed check comes before lazy creation, so a disposed wrapper never gets a
            // fresh native object and always throws ObjectDisposedException instead.
            if (__disposed)
            {
                throw new global::System.ObjectDisposedException("CogCADFile");
            }
            // Lazy creation: the parameterless constructor builds nothing, and the first call here
            // creates the native object through the class factory and attaches it. Later calls
            // return the same pointer.
            if (((__com == (((global::ICogCADFile_Disp*)(0))))))
            {
                attachCom(((global::ICogCADFile_Disp*)(__factory.CreateInstance())));
            }
            return __com;
        }
        /// <summary>
        /// Private deserialization constructor, reached by the formatter through the ISerializable
        /// pattern rather than by callers.
        /// </summary>
        private unsafe CogCADFile(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // _com() runs first, so a native object always exists before the stored state is
            // handed to it. Its disposed check applies here too.
            global::Module1.bdq(((global::IUnknown*)(_com())), info, context);
            // Keeps this wrapper reachable until the native call above returns. Otherwise the
            // finalizer could release the native object while its raw pointer is still being used.
            global::System.GC.KeepAlive(((object)(this)));
        }
        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogCADFile()
        {
        }
        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogCADFile(global::System.IntPtr impl)
        {
            // Wraps a native object that already exists. The parameterless constructor instead
            // leaves creation to _com().
            SetImpl(impl);
        }
        /// <exclude/>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            // Forces creation of the native object if none exists yet and throws after disposal.
            // The pointer is only meaningful while this wrapper is alive.
            global::System.IntPtr rtn = new global::System.IntPtr(((void*)(_com())));
            return rtn;
        }
        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to
        /// access an object after it has been disposed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has" +
            " been disposed.")]
        private void ReleaseResources()
        {
            // The finalizer path in Dispose(bool) makes this same native release call.
            cmo();
        }
        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // Forwards to the virtual overload, so derived classes can extend what is written.
            GetObjectData(info, context);
        }
        /// <exclude/>
        protected virtual unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // _com() is called before the state is written, so serializing a fresh instance first
            // creates its native object.
            global::Module1.bdp(((global::IUnknown*)(_com())), info, context);
            // Only a save whose context has the Persistence bit clears HasChanged. Contexts
            // without it, such as Clone or CrossAppDomain, leave the flag as it was, so making a
            // copy does not mark this object as saved.
            if (((context.State & global::System.Runtime.Serialization.StreamingContextStates.Persistence) != (global::System.Runtime.Serialization.StreamingContextStates)(0)))
            {
                ((global::Cognex.VisionPro.Implementation.ICogHasChanged)(this)).HasChanged = false;
            }
            // Holds this wrapper alive until the native write and the HasChanged update are done,
            // for the same reason as in the deserialization constructor.
            global::System.GC.KeepAlive(((object)(this)));
        }
        /// <exclude/>
        object global::System.ICloneable.Clone()
        {
            // Forwards to the virtual Clone, so a derived class's override is what callers get
            // through ICloneable.
            return Clone();
        }
        /// <summary>
        /// Returns a deep copy of this class instance.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone sh" +
            "ould override this method; other clients who wish to clone this instance should " +
            "call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new global::Cognex.VisionPro.CogCADFile(this);
        }
        /// <summary>
        /// A synchronized static method locks on the Type object, so two threads cannot both build
        /// the collection. Every instance shares the single result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if ((_stateFlags == null))
            {
                _stateFlags = new StateFlagsCollection(typeof(CogCADFile));
            }
            return _stateFlags;
        }
        StateFlagsCollection global::Cognex.VisionPro.ICogChangedEvent.StateFlags
        {
            get
            {
                return getStateFlags();
            }
        }
        /// <summary>
        /// Each Sf flag is a distinct bit, so several can be OR-ed into one Changed event. For
        /// example, SfConnectEnabled | SfConnectTolerance = 1 | 2 = 3. Sf0 has the same value as
        /// SfConnectEnabled.
        /// </summary>
        private const long Sf0 = (long)(1L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by ConnectEnabled may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by ConnectEnabled may have changed.")]
        public const long SfConnectEnabled = (long)(1L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by ConnectTolerance may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by ConnectTolerance may have changed.")]
        public const long SfConnectTolerance = (long)(2L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by SelectedSpaceName may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by SelectedSpaceName may have changed.")]
        public const long SfSelectedSpaceName = (long)(4L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by SplineApproximationTolerance may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by SplineApproximationTolerance may have changed.")]
        public const long SfSplineApproximationTolerance = (long)(8L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by SplineApproximationSpacing may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by SplineApproximationSpacing may have changed.")]
        public const long SfSplineApproximationSpacing = (long)(16L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by FileName may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by FileName may have changed.")]
        public const long SfFileName = (long)(32L);
        private static long forceInit = 0x0L;
        private global::Cognex.VisionPro.CogChangedEventHandler changedHandler = null;
        /// <summary>
        /// Occurs when one or more parts of the object's state may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object\'s state may have changed.")]
        public virtual event global::Cognex.VisionPro.CogChangedEventHandler Changed
        {
            // A synchronized instance accessor locks on this object, so concurrent add and remove
            // calls cannot lose a handler. Combine builds a new delegate rather than changing the
            // old one.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                changedHandler = ((CogChangedEventHandler)(global::System.Delegate.Combine(((global::System.Delegate)(changedHandler)), ((global::System.Delegate)(value)))));
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a handler that was never added leaves the list unchanged. Removing the
                // last one sets the field back to null.
                changedHandler = ((CogChangedEventHandler)(global::System.Delegate.Remove(((global::System.Delegate)(changedHandler)), ((global::System.Delegate)(value)))));
            }
        }
        /// <exclude/>
        [global::System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_Changed(object sender, global::Cognex.VisionPro.CogChangedEventArgs e)
        {
            // Copying to a local first means a concurrent remove that empties the list between the
            // check and the call cannot cause a NullReferenceException. A handler removed after
            // the copy may still be called once.
            global::Cognex.VisionPro.CogChangedEventHandler ev = changedHandler;
            if ((ev != null))
            {
                ev(sender, e);
            }
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        /// <exclude/>
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // true means the call came from Dispose(). false means it came from the finalizer,
            // where only the native release is attempted.
            if (disposing)
            {
                ReleaseResources();
            }
            else
            {
                // Finalizer path.
                cmo();
            }
        }
        /// <exclude/>
        public sealed override void Dispose()
        {
            Dispose(true);
            // This line is reached only if Dispose(true) returns normally. If the release throws,
            // the finalizer stays registered and later takes the else branch above.
            global::System.GC.SuppressFinalize(this);
        }
        /// <exclude/>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
            {
                // GCHandle.Alloc makes a normal handle that keeps the new wrapper alive until the
                // handle is freed. Each call creates a new wrapper and a new handle, and each
                // handle must be freed exactly once or its wrapper is never collected.
                return ((global::System.IntPtr)(global::System.Runtime.InteropServices.GCHandle.Alloc(((object)(new global::Cognex.VisionPro.CogCADFile(impl))))));
            }
        }
    }
}
namespace Cognex.VisionPro
{
    /// <summary>
    /// Represents a circle.
    /// </summary>
    [global::System.Serializable()]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Class that represents a circle.")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexCore.merged.xml\' path=\'//interface[@name=\"ICogCircle\"]/CONTEN" +
        "T\' />")]
    [global::System.ComponentModel.EditorAttribute("Cognex.VisionPro.CogCircleEditV2, Cognex.VisionPro.Controls , Version=" +
        "91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neu" +
        "tral, PublicKeyToken=b77a5c561934e089")]
    public partial class CogCircle : global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable, global::Cognex.VisionPro.Implementation.ICogHasChanged, global::Cognex.VisionPro.ICogChangedEvent, ICogShape, ICogRegion, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild
    {
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected unsafe new static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory = null;
        /// <summary>
        /// Not serialized because the pointer is process-local. Native state goes through
        /// GetObjectData.
        /// </summary>
        [global::System.NonSerialized()]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected unsafe new global::ICogCircle_Disp* __com = null;
        /// <summary>
        /// Hides the base field of the same name. _com() reads this one.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected new bool __disposed = false;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected new static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator = null;
        /// <summary>
        /// Built on first use and shared by every CogCircle; see getStateFlags.
        /// </summary>
        private static StateFlagsCollection _stateFlags;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by EnclosingRectangle may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by EnclosingRectangle may have changed.")]
        public const long SfEnclosingRectangle = (long)(262144L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by CreateRLE may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by CreateRLE may have changed.")]
        public const long SfCreateRLE = (long)(524288L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by SelectedSpaceName may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by SelectedSpaceName may have changed.")]
        public const long SfSelectedSpaceName = (long)(1L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by Visible may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by Visible may have changed.")]
        public const long SfVisible = (long)(2L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by Color may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by Color may have changed.")]
        public const long SfColor = (long)(4L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by LineStyle may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by LineStyle may have changed.")]
        public const long SfLineStyle = (long)(8L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by LineWidthInScreenPixels may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by LineWidthInScreenPixels may have changed.")]
        public const long SfLineWidthInScreenPixels = (long)(16L);
        /// <summary>
        /// The circle's own flags start at 2^32 = 4294967296, which is why these constants are
        /// long. Sf0 equals SfGraphicDOFEnable. The shared flags run from 1 to 524288 (bits 0 to
        /// 19), and bits 20 to 31 are not used by this class. For example, SfCenterX | SfRadius =
        /// 8589934592 + 34359738368 = 42949672960.
        /// </summary>
        private const long Sf0 = (long)(4294967296L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by Interactive may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by Interactive may have changed.")]
        public const long SfInteractive = (long)(32L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by TipText may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by TipText may have changed.")]
        public const long SfTipText = (long)(64L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by Selected may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by Selected may have changed.")]
        public const long SfSelected = (long)(128L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by SelectedColor may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by SelectedColor may have changed.")]
        public const long SfSelectedColor = (long)(256L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by SelectedLineStyle may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by SelectedLineStyle may have changed.")]
        public const long SfSelectedLineStyle = (long)(512L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by SelectedLineWidthInScreenPixels may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by SelectedLineWidthInScreenPixels may have changed.")]
        public const long SfSelectedLineWidthInScreenPixels = (long)(1024L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by DragColor may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by DragColor may have changed.")]
        public const long SfDragColor = (long)(2048L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by DragLineStyle may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by DragLineStyle may have changed.")]
        public const long SfDragLineStyle = (long)(4096L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by DragLineWidthInScreenPixels may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by DragLineWidthInScreenPixels may have changed.")]
        public const long SfDragLineWidthInScreenPixels = (long)(8192L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by MouseCursor may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by MouseCursor may have changed.")]
        public const long SfMouseCursor = (long)(16384L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by GraphicDOFEnableBase may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by GraphicDOFEnableBase may have changed.")]
        public const long SfGraphicDOFEnableBase = (long)(32768L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by Parent may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by Parent may have changed.")]
        public const long SfParent = (long)(65536L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by Children may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by Children may have changed.")]
        public const long SfChildren = (long)(131072L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by GraphicDOFEnable may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by GraphicDOFEnable may have changed.")]
        public const long SfGraphicDOFEnable = (long)(4294967296L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by CenterX may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by CenterX may have changed.")]
        public const long SfCenterX = (long)(8589934592L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by CenterY may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by CenterY may have changed.")]
        public const long SfCenterY = (long)(17179869184L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by Radius may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by Radius may have changed.")]
        public const long SfRadius = (long)(34359738368L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by Area may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by Area may have changed.")]
        public const long SfArea = (long)(68719476736L);
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the
        /// value returned by Perimeter may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value retur" +
            "ned by Perimeter may have changed.")]
        public const long SfPerimeter = (long)(137438953472L);
        private static long forceInit = 0x0L;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        internal virtual unsafe global::ICogCircle_Disp* _com()
        {
            // The disposed check comes before lazy creation, so a disposed circle never gets a new
            // native object.
            if (__disposed)
            {
                throw new global::System.ObjectDisposedException("CogCircle");
            }
            // The first access creates and attaches the native object. The parameterless
            // constructor creates none.
            if (((__com == (((global::ICogCircle_Disp*)(0))))))
            {
                attachCom(((global::ICogCircle_Disp*)(__factory.CreateInstance())));
            }
            return __com;
        }
        private unsafe CogCircle(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // _com() runs first, so the stored state always lands in a native object that already
            // exists.
            global::Module1.bdq(((global::IUnknown*)(_com())), info, context);
            // Keeps the wrapper alive until the native read returns, so the finalizer cannot
            // release the object mid-call.
            global::System.GC.KeepAlive(((object)(this)));
        }
        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogCircle()
        {
        }
        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogCircle(global::System.IntPtr impl)
        {
            SetImpl(impl);
        }
        /// <exclude/>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            global::System.IntPtr rtn = new global::System.IntPtr(((void*)(_com())));
            return rtn;
        }
        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to
        /// access an object after it has been disposed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has" +
            " been disposed.")]
        private void ReleaseResources()
        {
            cmt();
        }
        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            GetObjectData(info, context);
        }
        /// <exclude/>
        protected virtual unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::Module1.bdp(((global::IUnknown*)(_com())), info, context);
            // Only persistence saves clear HasChanged. Clone and other contexts leave it
            // untouched.
            if (((context.State & global::System.Runtime.Serialization.StreamingContextStates.Persistence) != (global::System.Runtime.Serialization.StreamingContextStates)(0)))
            {
                ((global::Cognex.VisionPro.Implementation.ICogHasChanged)(this)).HasChanged = false;
            }
            // Holds the wrapper alive through the native write and the flag update.
            global::System.GC.KeepAlive(((object)(this)));
        }
        /// <exclude/>
        object global::System.ICloneable.Clone()
        {
            return Clone();
        }
        /// <summary>
        /// Returns a deep copy of this class instance.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone sh" +
            "ould override this method; other clients who wish to clone this instance should " +
            "call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new global::Cognex.VisionPro.CogCircle(this);
        }
        /// <summary>
        /// Locks on the Type, so the shared collection is built once even under concurrent first
        /// use.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if ((_stateFlags == null))
            {
                _stateFlags = new StateFlagsCollection(typeof(CogCircle));
            }
            return _stateFlags;
        }
        StateFlagsCollection global::Cognex.VisionPro.ICogChangedEvent.StateFlags
        {
            get
            {
                return getStateFlags();
            }
        }
        private global::Cognex.VisionPro.CogChangedEventHandler changedHandler = null;
        /// <summary>
        /// Occurs when one or more parts of the object's state may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object\'s state may have changed.")]
        public virtual event global::Cognex.VisionPro.CogChangedEventHandler Changed
        {
            // Locks on this instance, so concurrent subscriptions are not lost.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                changedHandler = ((CogChangedEventHandler)(global::System.Delegate.Combine(((global::System.Delegate)(changedHandler)), ((global::System.Delegate)(value)))));
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                changedHandler = ((CogChangedEventHandler)(global::System.Delegate.Remove(((global::System.Delegate)(changedHandler)), ((global::System.Delegate)(value)))));
            }
        }
        /// <exclude/>
        [global::System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_Changed(object sender, global::Cognex.VisionPro.CogChangedEventArgs e)
        {
            // The local copy stops a concurrent removal from turning the invoke into a
            // NullReferenceException.
            global::Cognex.VisionPro.CogChangedEventHandler ev = changedHandler;
            if ((ev != null))
            {
                ev(sender, e);
            }
        }
        private global::Cognex.VisionPro.CogDraggingEventHandler draggingHandler = null;
        /// <summary>
        /// Occurs when an interactive graphic is being dragged.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when an interactive graphic is being dragged.")]
        public virtual event global::Cognex.VisionPro.CogDraggingEventHandler Dragging
        {
            // Same locking as Changed, so concurrent Dragging subscriptions are not lost.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                draggingHandler = ((CogDraggingEventHandler)(global::System.Delegate.Combine(((global::System.Delegate)(draggingHandler)), ((global::System.Delegate)(value)))));
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                draggingHandler = ((CogDraggingEventHandler)(global::System.Delegate.Remove(((global::System.Delegate)(draggingHandler)), ((global::System.Delegate)(value)))));
            }
        }
        /// <exclude/>
        [global::System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_Dragging(object sender, global::Cognex.VisionPro.CogDraggingEventArgs e)
        {
            // The local copy guards the invoke against a concurrent removal, as in raise_Changed.
            global::Cognex.VisionPro.CogDraggingEventHandler ev = draggingHandler;
            if ((ev != null))
            {
                ev(sender, e);
            }
        }
        private global::Cognex.VisionPro.CogDraggingStoppedEventHandler draggingStoppedHandler = null;
        /// <summary>
        /// Occurs after the drag operation of an interactive graphic is complete.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs after the drag operation of an interactive graphic is complete.")]
        public virtual event global::Cognex.VisionPro.CogDraggingStoppedEventHandler DraggingStopped
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                draggingStoppedHandler = ((CogDraggingStoppedEventHandler)(global::System.Delegate.Combine(((global::System.Delegate)(draggingStoppedHandler)), ((global::System.Delegate)(value)))));
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                draggingStoppedHandler = ((CogDraggingStoppedEventHandler)(global::System.Delegate.Remove(((global::System.Delegate)(draggingStoppedHandler)), ((global::System.Delegate)(value)))));
            }
        }
        /// <exclude/>
        [global::System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_DraggingStopped(object sender, global::Cognex.VisionPro.CogDraggingEventArgs e)
        {
            // The stopped event receives the same CogDraggingEventArgs type as Dragging. The local
            // copy guards against concurrent removal.
            global::Cognex.VisionPro.CogDraggingStoppedEventHandler ev = draggingStoppedHandler;
            if ((ev != null))
            {
                ev(sender, e);
            }
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        /// <exclude/>
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // true means the call came from Dispose(). false means it came from the finalizer.
            if (disposing)
            {
                ReleaseResources();
            }
            else
            {
                cmt();
            }
        }
        /// <exclude/>
        public sealed override void Dispose()
        {
            Dispose(true);
            // Skipped if Dispose(true) throws, which leaves the finalizer to try the release again
            // later.
            global::System.GC.SuppressFinalize(this);
        }
        /// <exclude/>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
            {
                // Each call roots a new wrapper with a normal GCHandle. That handle must be freed
                // once, or the wrapper stays alive forever.
                return ((global::System.IntPtr)(global::System.Runtime.InteropServices.GCHandle.Alloc(((object)(new global::Cognex.VisionPro.CogCircle(impl))))));
            }
        }
    }
}
