/*
 * Wraps two native pattern-matching objects, a pattern and a single found result, as managed,
 * serializable, cloneable and disposable classes. Each class holds a native pointer, creates it on
 * first use through a shared factory, and checks for disposal on every access. The pattern also
 * keeps a managed composite that it reconnects after construction, copying or deserialization, and
 * untrains whenever a composite with enabled features is swapped in. It raises a Changed event
 * whose bits are the Sf constants below. Native state travels through Module1 helper calls during
 * serialization, with GC.KeepAlive holding the wrapper alive across each native call.
 */
namespace Cognex.VisionPro.PMAlign {
    
    [global::System.SerializableAttribute()]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("The <see cref=\"T:Cognex.VisionPro.PMAlign.CogPMAlignPattern\"/> interface provides access to all of the properties that define the pattern you are searching for.<para>Finally, be aware that <see cref=\"T:Cognex.VisionPro.PMAlign.CogPMAlignPattern\"/> requires that the handedness of the train-time coordinate space and the handedness of the run-time coordinate space be the same. They may both be left handed, or they may both be right handed, but they may not differ. Observe that a handedness swap is conceptually a 180 degree skew. And this pattern matching algorithm does not support skew as a degree of freedom over which it will search for matches.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Class which holds a single PMAlign pattern used for locating features within an image.  Primary interface provides access to the training parameters, a method to train the pattern, results of training the pattern, and a method to execute an inspection.")]
    public partial class CogPMAlignPattern : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, global::System.Runtime.Serialization.IDeserializationCallback, Cognex.VisionPro.ICogChangedEvent {
        
        /// <summary>
        /// Shared by every instance; GetComPointer asks it for a new native object whenever an
        /// instance has none yet.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;

        /// <summary>
        /// Raw native pointer, excluded from .NET serialization because a pointer has no meaning in
        /// another process; the native state is written and read through the Module1 calls instead.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected unsafe global::ICogPMAlignPattern_Disp* comPointer;

        /// <summary>
        /// Once true, GetComPointer throws ObjectDisposedException, so every member that goes
        /// through it fails after disposal.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected bool __disposed;

        /// <summary>
        /// Holds an ICogComanagedCreator, the shape CreatorClass below implements, for wrapping
        /// existing native pointers in this class.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        private bool __initialized;

        /// <summary>
        /// Built once per process on first use by getStateFlags and shared by all instances.
        /// </summary>
        private static StateFlagsCollection _stateFlags;

        private const long Sf0 = 1L;

        /// <summary>
        /// The Sf constants are distinct powers of two, so several can be ORed into one Changed
        /// event; for example SfTrainImage | SfTrainRegion is 2048 + 16384 = 18432, and a handler
        /// tests one with a bitwise AND against the event's flags.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetInfoIDs may have changed.")]
        public const long SfGetInfoIDs = 1L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by IgnorePolarity may have changed.")]
        public const long SfIgnorePolarity = 2L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Elasticity may have changed.")]
        public const long SfElasticity = 4L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ExpectedDeformationRate may have changed.")]
        public const long SfExpectedDeformationRate = 8L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by HighSensitivityParameter may have changed.")]
        public const long SfHighSensitivityParameter = 16L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GrainLimitAutoSelect may have changed.")]
        public const long SfGrainLimitAutoSelect = 32L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GrainLimitCoarse may have changed.")]
        public const long SfGrainLimitCoarse = 64L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GrainLimitFine may have changed.")]
        public const long SfGrainLimitFine = 128L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PCPString may have changed.")]
        public const long SfPCPString = 256L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainAlgorithm may have changed.")]
        public const long SfTrainAlgorithm = 512L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainMode may have changed.")]
        public const long SfTrainMode = 1024L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainImage may have changed.")]
        public const long SfTrainImage = 2048L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainShapeModels may have changed.")]
        public const long SfTrainShapeModels = 4096L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainShapeModelsTransform may have changed.")]
        public const long SfTrainShapeModelsTransform = 8192L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainRegion may have changed.")]
        public const long SfTrainRegion = 16384L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainRegionMode may have changed.")]
        public const long SfTrainRegionMode = 32768L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Origin may have changed.")]
        public const long SfOrigin = 65536L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainImageMask may have changed.")]
        public const long SfTrainImageMask = 131072L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainImageMaskOffsetX may have changed.")]
        public const long SfTrainImageMaskOffsetX = 262144L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainImageMaskOffsetY may have changed.")]
        public const long SfTrainImageMaskOffsetY = 524288L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Trained may have changed.")]
        public const long SfTrained = 1048576L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CreateGraphicsCoarse may have changed.")]
        public const long SfCreateGraphicsCoarse = 2097152L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CreateGraphicsFine may have changed.")]
        public const long SfCreateGraphicsFine = 4194304L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetInfoStrings may have changed.")]
        public const long SfGetInfoStrings = 8388608L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetTrainedPatternImage may have changed.")]
        public const long SfGetTrainedPatternImage = 16777216L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetTrainedPatternImageMask may have changed.")]
        public const long SfGetTrainedPatternImageMask = 33554432L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetTrainedPatternShapeModels may have changed.")]
        public const long SfGetTrainedPatternShapeModels = 67108864L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetRepeatingPatterns may have changed.")]
        public const long SfRepeatingPatterns = 134217728L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetEdgeThreshold may have changed.")]
        public const long SfEdgeThreshold = 268435456L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetAutoEdgeThresholdEnabled may have changed.")]
        public const long SfAutoEdgeThresholdEnabled = 536870912L;

        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Composite may have changed.")]
        public const long SfComposite = 1073741824L;

        /// <summary>
        /// 2147483648 is 2^31, one past the largest int, which is why these flags are typed long
        /// rather than int.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RuntimeScoringMethod may have changed.")]
        public const long SfRuntimeScoringMethod = 2147483648L;

        private static long forceInit;

        /// <summary>
        /// Multicast delegate behind the Changed event; null while nobody is subscribed, which
        /// raise_Changed checks for.
        /// </summary>
        private global::Cognex.VisionPro.CogChangedEventHandler changedHandlers;

        /// <summary>
        /// Managed composite for this pattern; null until connected, and the Composite getter fills
        /// it lazily from the native object or with a default.
        /// </summary>
        private Cognex.VisionPro.PMAlign.CogPMAlignComposite m_pComposite;

        /// <summary>
        /// Excluded from serialization; while set, OnOriginChanged is subscribed to its Changed
        /// event, and disconnectIfNeeded removes that subscription.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private Cognex.VisionPro.CogTransform2DLinear m_Origin;

        /// <summary>
        /// Throws if disposed; otherwise creates the native object through the factory on first
        /// call and hands it to attachCom, then returns comPointer, so callers never see a null
        /// pointer before disposal.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        internal virtual unsafe global::ICogPMAlignPattern_Disp* GetComPointer() {
            if (__disposed) {
                throw new global::System.ObjectDisposedException("CogPMAlignPattern");
            }
            if ((comPointer == null)) {
                attachCom(((global::ICogPMAlignPattern_Disp*)(__factory.CreateInstance())));
            }
            return comPointer;
        }
        
        /// <summary>
        /// Deserialization path: GetComPointer creates the native object first, Module1.atu
        /// restores its state from info, and only then ExtraDotNetSerializationCtor reads the
        /// composite back from that restored native state; reversing the last two steps would
        /// connect a composite read from an empty object.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification="Exempt in auto-generated Net code")]
        private unsafe CogPMAlignPattern(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            global::Module1.atu(((global::IUnknown*)(GetComPointer())), info, context);
            ExtraDotNetSerializationCtor(info, context);
            // Keeps this wrapper reachable until the native calls above finish, so the finalizer,
            // which releases the native object, cannot run in the middle of them.
            global::System.GC.KeepAlive(this);
        }
        
        /// <summary>
        /// The managed composite is always connected here through the Composite setter, so a fresh
        /// pattern starts with a default, empty composite.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogPMAlignPattern() {
            ExtraDotNetCtor();
        }
        
        /// <summary>
        /// Adopts the given native pointer with SetImpl, then ExtraDotNetCtor still assigns a new
        /// default composite through the setter.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogPMAlignPattern(nint impl) {
            SetImpl(impl);
            ExtraDotNetCtor();
        }
        
        /// <summary>
        /// Hands out the native pointer as nint, creating the native object if this instance has
        /// none yet.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification="Exempt in auto-generated Net code")]
        unsafe nint Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
            return ((nint)(((void*)(this.GetComPointer()))));
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification="Exempt in auto-generated Net code")]
        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            this.GetObjectData(info, context);
        }
        
        /// <summary>
        /// Module1.ats writes the native object's state into info; GetComPointer creates that
        /// object first if needed, so a never-used instance serializes a default native state.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification="Exempt in auto-generated Net code")]
        protected virtual unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            global::Module1.ats(((global::IUnknown*)(this.GetComPointer())), info, context);
            // If the context includes "Persistence", then it is used for serialization for the purposes of being
            // persisted to storage.  So mark the persisted state as unchanged.
            if (((context.State & global::System.Runtime.Serialization.StreamingContextStates.Persistence) 
                        != 0)) {
                ((global::Cognex.VisionPro.Implementation.ICogHasChanged)(this)).HasChanged = false;
            }
            global::System.GC.KeepAlive(this);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification="Exempt in auto-generated Net code")]
        object global::System.ICloneable.Clone() {
            return this.Clone();
        }
        
        /// <summary>
        /// Delegates to a constructor that takes an instance of this class, so the copy is a
        /// separate object and not a shared reference.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone sho" +
            "uld override this method; other clients who wish to clone this instance should c" +
            "all ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone() {
            return new CogPMAlignPattern(this);
        }
        
        /// <summary>
        /// Synchronized on a static method locks on the type, so two threads racing on first use
        /// still build only one StateFlagsCollection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags() {
            if ((_stateFlags == null)) {
                _stateFlags = new StateFlagsCollection(typeof(CogPMAlignPattern));
            }
            return _stateFlags;
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification="Exempt in auto-generated Net code")]
        StateFlagsCollection Cognex.VisionPro.ICogChangedEvent.StateFlags {
            get {
                return getStateFlags();
            }
        }

        /// <summary>
        /// Add and remove are synchronized so concurrent subscriptions cannot lose each other's
        /// delegates when Combine and Remove rebuild the list.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object\'s state may have changed.")]
        public virtual event global::Cognex.VisionPro.CogChangedEventHandler Changed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.changedHandlers = (global::Cognex.VisionPro.CogChangedEventHandler)global::System.Delegate.Combine(this.changedHandlers, value);
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.changedHandlers = (global::Cognex.VisionPro.CogChangedEventHandler)global::System.Delegate.Remove(this.changedHandlers, value);
            }
        }

        /// <summary>
        /// Copies the handler list into a local first, so a handler removed on another thread
        /// between the null check and the call cannot cause a null invocation.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        protected virtual void raise_Changed(object value0, global::Cognex.VisionPro.CogChangedEventArgs value1) {
            global::Cognex.VisionPro.CogChangedEventHandler eh;
            eh = this.changedHandlers;
            if ((eh != null)) {
                eh(value0, value1);
            }
        }
        
        [Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("T:System.ArgumentNullException", "If the supplied composite is null.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfComposite state flag may be affected.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("The default constructed CogPMAlignComposite object.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Gets or sets the CogPMAlignComposite object.")]
        public Cognex.VisionPro.PMAlign.CogPMAlignComposite Composite {
            // Lazy getter: with no managed composite, it takes the one the native object holds,
            // falls back to a new default if that is null, connects it, and returns m_pComposite
            // as internalConnectComposite left it.
            get {
                if ((this.m_pComposite == null)) {
                    Cognex.VisionPro.PMAlign.CogPMAlignComposite ret;
                    ret = this.internalGetCompositeFromCOM();
                    if ((ret == null)) {
                        ret = new Cognex.VisionPro.PMAlign.CogPMAlignComposite();
                    }
                    this.internalConnectComposite(ret);
                }
                global::System.GC.KeepAlive(this);
                return this.m_pComposite;
            }
            // Rejects null with ArgumentNullException; assigning the same instance already held
            // does nothing, so no reconnect or untrain happens.
            set {
                if ((value == null)) {
                    throw new global::System.ArgumentNullException();
                }
                if ((!global::System.Object.ReferenceEquals(value, this.m_pComposite))) {
                    bool wasEnabled;
                    wasEnabled = false;
                    // The old reference is dropped before connecting the new composite, so the
                    // connection logic never sees both at once.
                    this.m_pComposite = null;
                    int enabledCount;
                    enabledCount = 0;
                    ((global::Cognex.VisionPro.Implementation.Internal.ICogPMAlignComposite)(value)).GetEnabledCount(ref enabledCount);
                    if ((enabledCount > 0)) {
                        wasEnabled = true;
                    }
                    else {
                        wasEnabled = false;
                    }
                    this.internalConnectComposite(value);
                    // If enabled features are added or removed then internal knowledge of trainability may have changed, and 
                    // any training results may have been invalidated.  Call untrain to flag this.
                    if (wasEnabled) {
                        this.Untrain();
                    }
                    global::System.GC.KeepAlive(this);
                }
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification="Exempt in auto-generated Net code")]
        private unsafe void disconnectIfNeeded() {
            unsafe {
                if (((this.m_pComposite == null) 
                            && (this.comPointer != null))) {
                    this.m_pComposite = this.internalGetCompositeFromCOM();
                }
                // Removes the OnOriginChanged handler from the origin's Changed event, and
                // only when an origin was set.
                if ((this.m_Origin != null)) {
                    this.m_Origin.Changed -= new global::Cognex.VisionPro.CogChangedEventHandler(this.OnOriginChanged);
                }
                // The composite reference is cleared before internalDispose, so nothing afterwards
                // reaches it through this pattern.
                this.m_pComposite = null;
                this.internalDispose();
            }
        }
        
        /// <summary>
        /// Builds this instance from another pattern: copies the other's composite (or a default if
        /// none) through the Composite setter so connections and untraining run as usual, then
        /// retrains when the source was trained, so training results are rebuilt here rather than
        /// copied.
        /// </summary>
        internal void ExtraDotNetCopyCtor(Cognex.VisionPro.PMAlign.CogPMAlignPattern other) {
            // First set Composite to default; this ensures connections for the composite
            // are set up and that the grain limits, polarities, threshold, overlaps and copy orientation
            // are consistent.  Don't copy the internal results if the other is trained, just copy
            // the composite, and allow internal training if necessary.
            Cognex.VisionPro.PMAlign.CogPMAlignComposite comp;
            if ((other.Composite == null)) {
                comp = new Cognex.VisionPro.PMAlign.CogPMAlignComposite();
            }
            else {
                comp = new Cognex.VisionPro.PMAlign.CogPMAlignComposite(other.Composite);
            }
            this.Composite = comp;
            if (other.Trained) {
                this.Train();
            }
        }
        
        /// <summary>
        /// Every non-serializing constructor ends here, so the setter's null check, connection and
        /// untrain logic all apply to the initial composite.
        /// </summary>
        private void ExtraDotNetCtor() {
            this.Composite = new Cognex.VisionPro.PMAlign.CogPMAlignComposite();
        }
        
        /// <summary>
        /// Connects a composite only when the restored native object has one; otherwise
        /// m_pComposite stays null and the Composite getter creates a default on first access.
        /// </summary>
        private void ExtraDotNetSerializationCtor(
                        global::System.Runtime.Serialization.SerializationInfo info, 
                        global::System.Runtime.Serialization.StreamingContext context) {
            Cognex.VisionPro.PMAlign.CogPMAlignComposite comp;
            comp = this.internalGetCompositeFromCOM();
            if ((comp != null)) {
                this.internalConnectComposite(comp);
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification="Exempt in auto-generated Net code")]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
            if (A_0) {
                unsafe {
                    this.disconnectIfNeeded();
                }
                return;
            }
            try {
                this.internalDispose();
            }
            finally {
                base.Finalize();
            }
        }
        
        /// <summary>
        /// Disposes with the managed path, then suppresses finalization so the false branch of
        /// Dispose(bool) does not run a second time for this object.
        /// </summary>
        public sealed override void Dispose() {
            this.Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Wraps an existing native pointer in a new managed pattern and returns a GCHandle to it
        /// as nint; the handle keeps the wrapper rooted until it is freed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
            public virtual nint CreateInstance(nint impl) {
                Cognex.VisionPro.PMAlign.CogPMAlignPattern dummy;
                dummy = new Cognex.VisionPro.PMAlign.CogPMAlignPattern(impl);
                // Returning a GCHandle rather than a plain reference is what keeps dummy from
                // being collected once this method returns.
                return ((nint)(global::System.Runtime.InteropServices.GCHandle.Alloc(dummy)));
            }
        }
    }
    
    [global::System.SerializableAttribute()]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexPatmaxAlign.merged.xml' path='//interface[@name=\"ICogPMAlignResult\"]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Class which holds a single PMAlign result.  Each result corresponds to a found inst" +
        "ance of the pattern.")]
    public partial class CogPMAlignResult : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable {
        
        /// <summary>
        /// Shared factory used by GetComPointer to create a native result object on first use.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;

        /// <summary>
        /// Native pointer for the result, not serialized; its state travels through Module1.ats and
        /// Module1.att instead.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected unsafe global::ICogPMAlignResult_Disp* comPointer;

        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected bool __disposed;

        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

        /// <summary>
        /// Same contract as the pattern's version: throws after disposal, otherwise creates the
        /// native result through the factory on first call and returns comPointer.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        internal virtual unsafe global::ICogPMAlignResult_Disp* GetComPointer() {
            if (__disposed) {
                throw new global::System.ObjectDisposedException("CogPMAlignResult");
            }
            if ((comPointer == null)) {
                attachCom(((global::ICogPMAlignResult_Disp*)(__factory.CreateInstance())));
            }
            return comPointer;
        }
        
        /// <summary>
        /// Deserialization path: GetComPointer creates the native result, then Module1.att fills it
        /// from info; there is no composite or other managed state to rebuild.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification="Exempt in auto-generated Net code")]
        private unsafe CogPMAlignResult(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            global::Module1.att(((global::IUnknown*)(GetComPointer())), info, context);
            global::System.GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Creates no native object up front; the first call that goes through GetComPointer does
        /// that.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogPMAlignResult() {
        }
        
        /// <summary>
        /// Adopts an existing native pointer through SetImpl instead of creating a new native
        /// object.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogPMAlignResult(nint impl) {
            SetImpl(impl);
        }
        
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification="Exempt in auto-generated Net code")]
        unsafe nint Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
            return ((nint)(((void*)(this.GetComPointer()))));
        }
        
        /// <summary>
        /// Used only on explicit disposal; it releases native resources through internalDispose
        /// and, unlike the pattern, has no composite or origin to detach first.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object a" +
            "fter it has been disposed.")]
        private void disposeIfNeeded() {
            this.internalDispose();
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification="Exempt in auto-generated Net code")]
        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            this.GetObjectData(info, context);
        }
        
        /// <summary>
        /// Writes the native result's state into info; a result that was never used gets a freshly
        /// created native object that is serialized in its default state.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification="Exempt in auto-generated Net code")]
        protected virtual unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            global::Module1.ats(((global::IUnknown*)(this.GetComPointer())), info, context);
            global::System.GC.KeepAlive(this);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification="Exempt in auto-generated Net code")]
        object global::System.ICloneable.Clone() {
            return this.Clone();
        }
        
        /// <summary>
        /// Delegates to a constructor that takes an instance of this class, producing a separate
        /// result object.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone sho" +
            "uld override this method; other clients who wish to clone this instance should c" +
            "all ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone() {
            return new CogPMAlignResult(this);
        }
        
        /// <summary>
        /// The empty body means native event notifications delivered to a result are ignored;
        /// results raise no Changed event.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification="Exempt in auto-generated Net code")]
        void Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.OnEvent(nint pviid, int dispID, int numArgs, nint pvArgs) {
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification="Exempt in auto-generated Net code")]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
            if (A_0) {
                this.disposeIfNeeded();
                return;
            }
            try {
                this.internalDispose();
            }
            finally {
                base.Finalize();
            }
        }
        
        /// <summary>
        /// Suppressing finalization after the managed dispose keeps the finalizer path from
        /// releasing the native result a second time.
        /// </summary>
        public sealed override void Dispose() {
            this.Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Wraps an existing native result pointer in a new managed instance and returns a GCHandle
        /// to it as nint, which roots the wrapper until the handle is freed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
            public virtual nint CreateInstance(nint impl) {
                Cognex.VisionPro.PMAlign.CogPMAlignResult dummy;
                dummy = new Cognex.VisionPro.PMAlign.CogPMAlignResult(impl);
                return ((nint)(global::System.Runtime.InteropServices.GCHandle.Alloc(dummy)));
            }
        }
    }
}
