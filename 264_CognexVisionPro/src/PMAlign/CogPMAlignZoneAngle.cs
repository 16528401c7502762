/*
 * Wraps a native COM object for the angle zone settings in a managed class that can be serialized,
 * cloned and disposed. EnsureCom creates that COM object from a shared factory the first time it
 * is needed, unless a pointer was supplied through the IntPtr constructor or CreatorClass.
 * Serialization moves the state through Module1.ats and Module1.att on the COM object, and a save
 * for persistence resets HasChanged. Listeners to Changed receive events whose StateFlags bits,
 * the Sf constants, name the properties that may have changed. One lazily built
 * StateFlagsCollection describes those bits for every instance.
 */
namespace Cognex.VisionPro.PMAlign {
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.Guid("BE3DC6FB-2BD4-46de-8AAF-CEA942B2C8C2")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexPatmaxAlign.merged.xml' path='//interface[@name=\"ICogPMAlignZoneAngle\"]/CONTENT' />")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Class which holds angle Degree Of Freedom (DOF) information.  PMAlign can locate patterns that have changed in angle from the trained pattern.  This class specifies the angle(s) at which patterns may be located.")]
public unsafe partial class CogPMAlignZoneAngle : global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable, global::Cognex.VisionPro.Implementation.ICogHasChanged, global::Cognex.VisionPro.ICogChangedEvent {
    /// <summary>
    /// Shared by all instances and used by EnsureCom to create a COM object for any instance that
    /// lacks one.
    /// </summary>
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory = new global::Cognex.VisionPro.Implementation.Internal.ccComFactory("05dcfa33-07be-49a7-8c78-73947e40bac2", "CPMAlignZoneAngle", true);
    /// <summary>
    /// Not serialized, since a native pointer cannot survive serialization; the COM state is
    /// written and read through Module1.ats and att instead.
    /// </summary>
    [global::System.NonSerialized()]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    protected global::ICogPMAlignZoneAngle_Disp* ComPointer;
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    protected bool __disposed;
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator = new CreatorClass();
    /// <summary>
    /// Created once by getStateFlags and then shared by every instance of this type.
    /// </summary>
    static StateFlagsCollection _stateFlags;
    /// <summary>
    /// Throws ObjectDisposedException after disposal; otherwise it creates and attaches the COM
    /// object on first call and returns the same pointer afterwards.
    /// </summary>
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    internal virtual global::ICogPMAlignZoneAngle_Disp* EnsureCom() {
        if (this.__disposed) {
            throw new global::System.ObjectDisposedException("CogPMAlignZoneAngle");
        } if (this.ComPointer == null) {
            this.attachCom(((global::ICogPMAlignZoneAngle_Disp*)(__factory.CreateInstance())));
        }
        return this.ComPointer;
    }
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
        /// <summary>
        /// Wraps an existing COM pointer and returns a GCHandle to the wrapper as an IntPtr; the
        /// handle keeps the wrapper alive until whoever receives it frees it.
        /// </summary>
        public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl) {
            return global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(new @CogPMAlignZoneAngle(impl)));
        } public CreatorClass() {
        }
    }
    const long @Sf0 = 1L;
    /// <summary>
    /// The flags are the powers of two from 1 to 16, so they combine in one mask: Low | High gives
    /// 4 | 8 = 12, and 12 &amp; SfHigh = 8 means High may have changed.
    /// </summary>
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Configuration may have changed.")]
    public const long @SfConfiguration = 1L;
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Nominal may have changed.")]
    public const long @SfNominal = 2L;
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Low may have changed.")]
    public const long @SfLow = 4L;
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by High may have changed.")]
    public const long @SfHigh = 8L;
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Overlap may have changed.")]
    public const long @SfOverlap = 16L;
    /// <summary>
    /// Makes __forceInit run once during the type's static initialisation.
    /// </summary>
    static long forceInit = ((long)(__forceInit()));
    /// <summary>
    /// Deserialization constructor: EnsureCom creates a new COM object and att loads the saved
    /// state into it; KeepAlive holds the wrapper until that native call has finished.
    /// </summary>
    unsafe CogPMAlignZoneAngle(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            global::Module1.att(((global::IUnknown*)(EnsureCom())), info, context);
        global::System.GC.KeepAlive(this);
    }
    /// <summary>
    /// No COM object is made here; it appears on the first EnsureCom call.
    /// </summary>
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
    public @CogPMAlignZoneAngle() {
    }
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
    public @CogPMAlignZoneAngle(global::System.IntPtr impl) {
        this.SetImpl(impl);
    }
    /// <summary>
    /// Returns the COM pointer as an IntPtr, creating the COM object first if needed.
    /// </summary>
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
        global::System.IntPtr temp_retval = new global::System.IntPtr(this.EnsureCom());
        return temp_retval;
    }
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
    void DisposeManaged() {
        this.DisposeNative();
    }
    /// <summary>
    /// The explicit interface member forwards to the protected virtual method so derived classes
    /// can extend serialization by overriding it.
    /// </summary>
    void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
        this.GetObjectData(info, context);
    }
    protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
        global::Module1.ats(((global::IUnknown*)(EnsureCom())), info, context);
        // Only a save for persistence marks the object unchanged; cloning or other streaming
        // contexts leave HasChanged as it was.
        if (((context.State & global::System.Runtime.Serialization.StreamingContextStates.Persistence)) != 0) ((global::Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;
        global::System.GC.KeepAlive(this);
    }
    /// <summary>
    /// Forwards to the overridable Clone so derived classes control the copy.
    /// </summary>
    object global::System.ICloneable.Clone() {
        return this.Clone();
    }
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
    protected virtual object Clone() {
        return new CogPMAlignZoneAngle(this);
    }
    /// <summary>
    /// Synchronized locks on the type, so concurrent first callers still build only one collection;
    /// it is built from this type and returned to every later caller.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    static StateFlagsCollection getStateFlags() {
        if ((_stateFlags == null)) _stateFlags = new StateFlagsCollection(typeof(global::Cognex.VisionPro.PMAlign.CogPMAlignZoneAngle));
        return _stateFlags;
    }
    StateFlagsCollection global::Cognex.VisionPro.ICogChangedEvent.StateFlags {
        get {
            return getStateFlags();
        }
    }
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
    public virtual event global::Cognex.VisionPro.CogChangedEventHandler Changed;
    /// <summary>
    /// The handler list is copied to a local first, so a listener removed by another thread between
    /// the null check and the call cannot cause a NullReferenceException.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName()]
    protected virtual void raise_Changed(object value0, global::Cognex.VisionPro.CogChangedEventArgs value1) {
        global::Cognex.VisionPro.CogChangedEventHandler temp_0 = this.Changed;
        if ((temp_0 != null))
            temp_0(value0, value1);
    }
    /// <exclude/>
    [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
    protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
        // True releases only the native side through DisposeManaged; false is the finalizer path,
        // which also runs the base finalizer.
        if (A_0) {
            this.DisposeManaged();
        } else {
            try {
                this.DisposeNative();
            } finally {
                // The base Finalize is called through a delegate built from its raw function
                // pointer, which runs exactly CogObjectBase's method rather than dispatching
                // virtually back to an override.
                global::System.Reflection.MethodInfo baseFinalize = typeof(global::Cognex.VisionPro.Implementation.CogObjectBase).GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, global::System.Type.EmptyTypes, null);
                ((global::System.Action)global::System.Activator.CreateInstance(typeof(global::System.Action), this, baseFinalize.MethodHandle.GetFunctionPointer()))();
            }
        }
    }
    /// <summary>
    /// After an explicit dispose the finalizer is suppressed, so the native release does not run a
    /// second time.
    /// </summary>
    public sealed override void Dispose() {
        this.Dispose(true);
        global::System.GC.SuppressFinalize(this);
    }
}
}
