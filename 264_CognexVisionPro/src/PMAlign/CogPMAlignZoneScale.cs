/*
 * Wraps a native COM object for the scale zone settings in a managed class that supports
 * serialization, cloning and disposal. EnsureCom builds the COM object from a shared static
 * factory when first needed, unless one was handed in through the IntPtr constructor or
 * CreatorClass. Saved state passes through Module1.ats and Module1.att on the COM object, and
 * saving for persistence clears HasChanged. The Changed event reports, through the Sf bits in its
 * StateFlags, which properties may have changed. A single StateFlagsCollection, built on first
 * request, describes those bits for all instances.
 */
namespace Cognex.VisionPro.PMAlign {
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.Guid("3107C689-1B60-4887-94BD-EB73E1C08FB0")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexPatmaxAlign.merged.xml' path='//interface[@name=\"ICogPMAlignZoneScale\"]/CONTENT' />")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Class which holds scale Degree Of Freedom (DOF) information.  PMAlign can locate patterns that have changed in scale from the trained pattern.  This class specifies the scale(s) at which patterns may be located.")]
public unsafe partial class CogPMAlignZoneScale : global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable, global::Cognex.VisionPro.Implementation.ICogHasChanged, global::Cognex.VisionPro.ICogChangedEvent {
    /// <summary>
    /// One factory serves every instance; EnsureCom calls it whenever an instance has no COM object
    /// yet.
    /// </summary>
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory = new global::Cognex.VisionPro.Implementation.Internal.ccComFactory("bf370b26-fd5a-4e35-9ec1-fcca7c81657d", "CPMAlignZoneScale", true);
    /// <summary>
    /// Left out of serialization because a native pointer is meaningless afterwards; the COM state
    /// is carried by Module1.ats and att.
    /// </summary>
    [global::System.NonSerialized()]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    protected global::ICogPMAlignZoneScale_Disp* ComPointer;
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    protected bool __disposed;
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator = new CreatorClass();
    /// <summary>
    /// Filled once by getStateFlags and shared across all instances.
    /// </summary>
    static StateFlagsCollection _stateFlags;
    /// <summary>
    /// After disposal this throws ObjectDisposedException; before that it creates and attaches a
    /// COM object on the first call and returns the same pointer on later ones.
    /// </summary>
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    internal virtual global::ICogPMAlignZoneScale_Disp* EnsureCom() {
        if (this.__disposed) {
            throw new global::System.ObjectDisposedException("CogPMAlignZoneScale");
        } if (this.ComPointer == null) {
            this.attachCom(((global::ICogPMAlignZoneScale_Disp*)(__factory.CreateInstance())));
        }
        return this.ComPointer;
    }
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
        /// <summary>
        /// Builds a wrapper around a COM pointer native code already holds and returns a GCHandle
        /// to it as an IntPtr, keeping the wrapper reachable until the handle is freed.
        /// </summary>
        public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl) {
            return global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(new @CogPMAlignZoneScale(impl)));
        } public CreatorClass() {
        }
    }
    const long @Sf0 = 1L;
    /// <summary>
    /// Powers of two from 1 to 16 that can be ORed together: Nominal | Overlap is 2 | 16 = 18, and
    /// 18 &amp; SfLow = 0 shows Low is not reported.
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
    /// Runs __forceInit a single time while the static fields are initialised.
    /// </summary>
    static long forceInit = ((long)(__forceInit()));
    /// <summary>
    /// Creates a COM object through EnsureCom and loads the saved state into it with att; KeepAlive
    /// stops the wrapper from being finalized during that call.
    /// </summary>
    unsafe CogPMAlignZoneScale(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            global::Module1.att(((global::IUnknown*)(EnsureCom())), info, context);
        global::System.GC.KeepAlive(this);
    }
    /// <summary>
    /// The COM object is created lazily by EnsureCom, not here.
    /// </summary>
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
    public @CogPMAlignZoneScale() {
    }
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
    public @CogPMAlignZoneScale(global::System.IntPtr impl) {
        this.SetImpl(impl);
    }
    /// <summary>
    /// Gives out the COM pointer as an IntPtr, creating the COM object first if none exists.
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
    /// Routes the interface call to the protected virtual method, which derived classes can
    /// override.
    /// </summary>
    void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
        this.GetObjectData(info, context);
    }
    protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
        global::Module1.ats(((global::IUnknown*)(EnsureCom())), info, context);
        // HasChanged is reset only when saving for persistence, so a clone or other stream does
        // not mark the object as saved.
        if (((context.State & global::System.Runtime.Serialization.StreamingContextStates.Persistence)) != 0) ((global::Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;
        global::System.GC.KeepAlive(this);
    }
    /// <summary>
    /// Routes ICloneable to the overridable Clone.
    /// </summary>
    object global::System.ICloneable.Clone() {
        return this.Clone();
    }
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
    protected virtual object Clone() {
        return new CogPMAlignZoneScale(this);
    }
    /// <summary>
    /// The Synchronized attribute locks on the type, so only one collection is created even when
    /// threads race on first use.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    static StateFlagsCollection getStateFlags() {
        if ((_stateFlags == null)) _stateFlags = new StateFlagsCollection(typeof(global::Cognex.VisionPro.PMAlign.CogPMAlignZoneScale));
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
    /// Reading the event into a local before testing it avoids a NullReferenceException if the last
    /// handler is removed concurrently.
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
        // Explicit disposal takes the first branch and releases only the native side; the
        // finalizer path also invokes the base finalizer.
        if (A_0) {
            this.DisposeManaged();
        } else {
            try {
                this.DisposeNative();
            } finally {
                // Wrapping CogObjectBase.Finalize's function pointer in an Action makes the call
                // go to that exact implementation instead of dispatching virtually to a derived
                // override.
                global::System.Reflection.MethodInfo baseFinalize = typeof(global::Cognex.VisionPro.Implementation.CogObjectBase).GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, global::System.Type.EmptyTypes, null);
                ((global::System.Action)global::System.Activator.CreateInstance(typeof(global::System.Action), this, baseFinalize.MethodHandle.GetFunctionPointer()))();
            }
        }
    }
    /// <summary>
    /// Suppressing finalization after an explicit dispose keeps the native release from running
    /// twice.
    /// </summary>
    public sealed override void Dispose() {
        this.Dispose(true);
        global::System.GC.SuppressFinalize(this);
    }
}
}
