/*
 * Wraps a native COM tool object in a managed tool class. EnsureCom creates the COM instance on
 * first use from a shared static factory, and every method that needs native state goes through
 * it. The public constructors give the tool a fresh or supplied COM object and a new pattern.
 * Every constructor path then subscribes the tool to its own Changed event, so the cached
 * SearchRegion is resynced whenever an event carries SfSearchRegion. Serialization copies the COM
 * object's state into and out of SerializationInfo. Managed disposal clears the pattern and
 * releases the native side before the base class runs its own cleanup.
 */
namespace Cognex.VisionPro.PMAlign {
    // Managed wrapper whose state lives in a COM object reached through ComPointer. The default
    // terminal attributes expose InputImage as the input, and the pose, translation, rotation and
    // score of the first result as outputs.
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.Guid("E4951C98-AA59-450e-8F27-4AB87B313EBD")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexPatmaxAlign.merged.xml' path='//interface[@name=\"ICogPMAlignTool\"]/CONTENT' />")]
    [global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0, "Results.Item[0].GetPose()", "Results.Item[0].GetPose()")]
    [global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(1, "Results.Item[0].GetPose().TranslationX", "Results.Item[0].GetPose().TranslationX")]
    [global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(2, "Results.Item[0].GetPose().TranslationY", "Results.Item[0].GetPose().TranslationY")]
    [global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(3, "Results.Item[0].GetPose().Rotation", "Results.Item[0].GetPose().Rotation")]
    [global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(4, "Results.Item[0].Score", "Results.Item[0].Score")]
    [global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Tool which locates features using a PMAlign pattern.  This tool encompasses all of the classes required to run a PMAlign inspection.")]
    [global::System.ComponentModel.Editor(
        "Cognex.VisionPro.PMAlign.CogPMAlignEditV2, Cognex.VisionPro.PMAlign.Controls " +
        ", Version=91.0.0.0" +
        " , Culture=neutral, PublicKeyToken=ef0f902af9dee505",
        "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, " +
        "Culture=neutral, PublicKeyToken=b77a5c561934e089")]
public unsafe partial class CogPMAlignTool : global::Cognex.VisionPro.Implementation.CogToolBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable {
    // One factory is shared by all instances; EnsureCom asks it for a new COM object whenever an
    // instance has none yet.
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory = new global::Cognex.VisionPro.Implementation.Internal.ccComFactory("3d532034-cda1-4b18-84c6-593cdc948d61", "CPMAlignTool", true);
    // Marked NonSerialized because a raw native pointer has no meaning after a round trip; the COM
    // state travels through Module1.ats and Module1.att instead.
    [global::System.NonSerialized()]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    protected global::ICogPMAlignTool_Disp* ComPointer;
    // Checked by EnsureCom, so any member that reaches the COM object after disposal throws
    // ObjectDisposedException instead of using a released pointer.
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    protected bool __disposed;
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator = new CreatorClass();
    // Lazily creates and attaches the COM object, so an instance built with the parameterless
    // constructor has no native object until something first needs it; later calls return the same
    // pointer.
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    internal virtual global::ICogPMAlignTool_Disp* EnsureCom() {
        if (this.__disposed) {
            throw new global::System.ObjectDisposedException("CogPMAlignTool");
        } if (this.ComPointer == null) {
            this.attachCom(((global::ICogPMAlignTool_Disp*)(__factory.CreateInstance())));
        }
        return this.ComPointer;
    }
    // Lets native code obtain a managed wrapper for a COM pointer it already holds.
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
        public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl) {
            // The new wrapper wraps impl, and the GCHandle from Alloc keeps it reachable until the
            // receiver frees the handle; without it the wrapper could be collected while only
            // native code refers to it.
            return global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(new @CogPMAlignTool(impl)));
        } public CreatorClass() {
        }
    }
    const long @Sf0 = 32L;
    // Each flag is a distinct power of two from 32 up to 4096, so several can be ORed into one
    // StateFlags mask and tested singly with a bitwise AND.
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
    public const long @SfLastRunRecordEnable = 32L;
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
    public const long @SfLastRunRecordDiagEnable = 64L;
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
    public const long @SfCurrentRecordEnable = 128L;
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
    public const long @SfInputImage = 256L;
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Pattern may have changed.")]
    public const long @SfPattern = 512L;
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
    public const long @SfRunParams = 1024L;
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Results may have changed.")]
    public const long @SfResults = 2048L;
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SearchRegion may have changed.")]
    public const long @SfSearchRegion = 4096L;
    // Initialising this static field runs __forceInit once, when the type's static fields are
    // first set up.
    static long forceInit = ((long)(__forceInit()));
    // Holds the region handed out by SearchRegion; it is NonSerialized and is rebuilt by
    // SearchRegionSyncFromCOM after construction or deserialization.
    [global::System.NonSerialized()]
    private global::Cognex.VisionPro.ICogRegion SearchRegion_cacheVar;
    // Deserialization constructor: the base restores its own part first, then the COM object is
    // created and filled from info.
    unsafe CogPMAlignTool(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        : base(info, context) {
        try {
            // att must run before ExtraDotNetSerializationCtor so the restored COM state is in
            // place when the cached search region is resynced.
            global::Module1.att(((global::IUnknown*)(EnsureCom())), info, context);
            this.ExtraDotNetSerializationCtor(info, context);
            // Keeps the wrapper alive until the native call has returned, so a finalizer cannot
            // release the COM object in the middle of it.
            global::System.GC.KeepAlive(this);
        } catch {
            // If construction fails, the caller never receives a reference it could dispose, so
            // the partly built object releases its resources here before the exception is
            // rethrown.
            base.Dispose(true);
            throw;
        }
    }
    // Creates a tool with a new empty pattern; the COM object itself is created the first time
    // EnsureCom is called.
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
    public @CogPMAlignTool() {
        try {
            this.ExtraDotNetCtor();
        }
        catch {
            base.Dispose(true);
            throw;
        }
    }
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
    public @CogPMAlignTool(global::System.IntPtr impl) {
        try {
            // SetImpl comes before ExtraDotNetCtor so the pattern setup and the search region sync
            // work against the supplied COM object.
            this.SetImpl(impl);
            this.ExtraDotNetCtor();
        } catch {
            base.Dispose(true);
            throw;
        }
    }
    // Hands out the COM pointer as an IntPtr, creating the COM object first if none exists yet.
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
        global::System.IntPtr temp_retval = new global::System.IntPtr(this.EnsureCom());
        return temp_retval;
    }
    // Base data is written first, then Module1.ats adds the COM object's state; the
    // deserialization constructor reads them back in the same order.
    protected override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
        base.GetObjectData(info, context);
        global::Module1.ats(((global::IUnknown*)(EnsureCom())), info, context);
        global::System.GC.KeepAlive(this);
    }
    // Deep copy made through the copy constructor, which also copies the pattern.
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
    protected override object Clone() {
        return new CogPMAlignTool(this);
    }
    // The record is built by the shared utility straight from the COM object; the enable flag is
    // passed in but not read here.
    protected override void InternalCreateCurrentRecord(global::Cognex.VisionPro.ICogRecord newRecord, int currentRecordEnable) {
        global::System.IntPtr temp_0 = new global::System.IntPtr(this.EnsureCom());
        global::Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(temp_0, newRecord);
        global::System.GC.KeepAlive(this);
    }
    // As with the current record, the last-run record is filled from the COM object; the two
    // enable arguments are not read in this method.
    protected override void InternalCreateLastRunRecord(global::Cognex.VisionPro.ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable) {
        global::System.IntPtr temp_0 = new global::System.IntPtr(this.EnsureCom());
        global::Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(temp_0, newRecord);
        global::System.GC.KeepAlive(this);
    }
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    protected override global::Cognex.VisionPro.Implementation.@CogToolResultConstants InternalRun(ref string message) {
        return unchecked((global::Cognex.VisionPro.Implementation.@CogToolResultConstants)(-1));
    }
    // The getter returns only the cached field and never queries the COM object, so its value is
    // as fresh as the last SearchRegionSyncFromCOM call.
    [global::Cognex.VisionPro.Implementation.Internal.CogDocEventAttribute("Txmog", "<include file='CognexPatmaxAlign.merged.xml' path='//interface[@name=\"ICogPMAlignTool\"]/function[@vbname=\"SearchRegion\"]/EVENTS' />")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("Txmog", "<include file='CognexPatmaxAlign.merged.xml' path='//interface[@name=\"ICogPMAlignTool\"]/function[@vbname=\"SearchRegion\"]/ERROR_HRESULTS' />")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("<include file='CognexPatmaxAlign.merged.xml' path='//interface[@name=\"ICogPMAlignTool\"]/function[@vbname=\"SearchRegion\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexPatmaxAlign.merged.xml' path='//interface[@name=\"ICogPMAlignTool\"]/function[@vbname=\"SearchRegion\"]/CONTENT' />")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Region of interest in the InputImage that is used to locate PMAlign pattern(s).  NULL means use entire InputImage.  The ICogPMAlignRunParams::SearchRegionMode property specifies exactly how the region will be applied to this image.")]
    [global::Cognex.VisionPro.Implementation.CogFilterThreshold(
        unchecked((global::Cognex.VisionPro.Implementation.@CogFilterThresholdConstants)(100)))]
    public global::Cognex.VisionPro.ICogRegion SearchRegion {
        get { return this.SearchRegion_cacheVar; }
    } 
    // Lets the pattern finish its own deserialization once the whole object graph is restored; a
    // null pattern is skipped.
    public override void OnDeserialization(object sender) {
        if ((this.Pattern != null)) this.Pattern.OnDeserialization(sender);
    } 
    // Managed-side cleanup, reached only from Dispose(true).
    void DisposeManaged() { 
        // break event pass-through layer
        if (!object.ReferenceEquals(this.SearchRegion_cacheVar, null)) this.Changed -= new global::Cognex.VisionPro.CogChangedEventHandler(this.OnSearchRegionChanged);
        // clear cached leaf properties
        this.Pattern = null;
        // The native side is released last, after the managed references held by this wrapper are
        // dropped.
        this.DisposeNative();
    }

    // Gives the copy its own pattern built from the source's pattern, so changes to one tool's
    // pattern do not reach the other; a null pattern stays null.
    internal void ExtraDotNetCopyCtor(CogPMAlignTool other) {
        global::Cognex.VisionPro.PMAlign.CogPMAlignPattern patternCopy = (other.Pattern == null) ? null : new global::Cognex.VisionPro.PMAlign.CogPMAlignPattern(other.Pattern);
        Pattern = patternCopy;
        this.HookSearchRegionEventAndSync();
    } 
    // New tools always start with a freshly constructed pattern.
    internal void ExtraDotNetCtor() {
        Pattern = new global::Cognex.VisionPro.PMAlign.CogPMAlignPattern();
        this.HookSearchRegionEventAndSync();
    } 
    // Only the event hook and the sync are needed here, because the pattern is not created on this
    // path.
    internal void ExtraDotNetSerializationCtor(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
        this.HookSearchRegionEventAndSync();
    } 
    // Called once on each construction path: the handler keeps the cache current later, and the
    // immediate sync makes it correct from the start.
    void HookSearchRegionEventAndSync() {
        this.Changed += new global::Cognex.VisionPro.CogChangedEventHandler(this.OnSearchRegionChanged);
        SearchRegionSyncFromCOM();
    } 
    void OnSearchRegionChanged(object sender, global::Cognex.VisionPro.CogChangedEventArgs e) {
        // Example: StateFlags of SfPattern | SfSearchRegion is 512 | 4096 = 4608, and 4608 & 4096
        // = 4096, so the cache is resynced; SfResults alone gives 2048 & 4096 = 0, and nothing
        // happens.
        if ((e.StateFlags & SfSearchRegion) != 0)
            this.SearchRegionSyncFromCOM();
    } 
    /// <exclude/>
    [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
    protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
        // True means an explicit Dispose, so managed objects may still be touched; false is the
        // finalizer path, where only the native side is released because other managed objects may
        // already be finalized.
        if (A_0) {
            try {
                this.DisposeManaged();
            } finally {
                // issue virtual protected Dispose(true)
                base.Dispose(true);
            }
        } else {
            // The finally blocks make sure the base class cleanup runs even if releasing this
            // class's resources throws.
            try {
                this.DisposeNative();
            } finally {
                // issue virtual protected Dispose(false)
                base.Dispose(false);
            }
        }
    } 
}
}
