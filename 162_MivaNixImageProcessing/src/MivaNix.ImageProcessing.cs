/*
 * Wraps one native image operator object so managed code can configure and run it: the native side
 * holds all settings (enabled flag, kernel width and height, per-cell kernel and mask values,
 * operation, input mask image with X/Y offset, operator name), and this class holds only a handle
 * to it. Each public member follows the same path: it refuses to run once the handle field is
 * null, calls a matching native export declared in the nested InteropSupport class, runs
 * ThrowIfError on the returned status, and only then converts any out value into a managed object,
 * string or primitive. Because the state is native, two wrappers built on the same handle see the
 * same settings and compare equal. Change notifications go through the interop EventManager, which
 * uses the nested ChangedEvent handler to register a native callback and raise the managed Changed
 * event when that callback fires.
 */
namespace MivaNix.ImageProcessing
{
    /// <summary>
    /// Sealed wrapper that implements the one-image operator interface and the shareable
    /// changed-event base by forwarding every member to the native object behind _interopHandle; it
    /// stores no settings of its own.
    /// </summary>
    public sealed class IPOneImageGreyMorphologyNxM : MivaNix.ChangedEventShareableBase, MivaNix.ImageProcessing.IIPOneImageOperator
    {
        /// <summary>
        /// The only per-instance state; every member except the constructors, Equals and the
        /// operators checks it for null first and throws ObjectDisposedException instead of passing
        /// an invalid pointer to native code.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override Cognex.Rbbt.Interop.IInteropHandle Handle => _interopHandle;
        /// <summary>
        /// Creates a new native instance. The native call fills _OutResult_ and returns a status,
        /// and the handle is wrapped only after that status passes ThrowIfError.
        /// </summary>
        public IPOneImageGreyMorphologyNxM()
        {
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The construct export takes no arguments, so every setting starts at whatever default
            // the native side gives it; callers set kernel size, operation and so on afterwards
            // through the properties.
            var _local_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Construct_(out _OutResult_);
            // Checking here, before the handle is built, means a failed native construction throws
            // and leaves no wrapper object around an unset _OutResult_.
            _local_.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }
        /// <summary>
        /// Adopts a handle that already exists, for example one the interop library produced when
        /// turning a native result back into this type; no native call is made, so the caller must
        /// pass a live handle.
        /// </summary>
        internal IPOneImageGreyMorphologyNxM(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
        /// <summary>
        /// Changed is not backed by a managed delegate field: add and remove hand the delegate to
        /// the interop EventManager, keyed by this object's handle and subscriber id 0.
        /// </summary>
        public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed
        {
            add
            {
                // Subscribing on a wrapper whose handle field is null would register against no
                // native object, so it throws ObjectDisposedException first.
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                // The second type argument selects the nested ChangedEvent handler, which
                // registers the native callback and turns each native notification into a call to
                // the managed delegates.
                Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }

            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                // Removal uses the same handle and subscriber id 0 as the add accessor, so the
                // pair must stay in step if either changes.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, 0L, value);
            }
        }
        /// <summary>
        /// Eleven flag constants, each a distinct power of two from 1 to 1024, so they can be ORed
        /// into one mask without overlap; for example SfKernelWidth | SfKernelHeight is 8 + 16 =
        /// 24. The managed values are fixed here and are not read from the native Member_Get_Sf
        /// exports declared below.
        /// </summary>
        public const long SfEnabled = 1L;
        public const long SfOperatorName = 2L;
        public const long SfOperation = 4L;
        public const long SfKernelWidth = 8L;
        public const long SfKernelHeight = 16L;
        public const long SfGetMaskValue = 32L;
        public const long SfGetKernelValue = 64L;
        public const long SfInputImageMask = 128L;
        public const long SfInputImageMaskOffsetX = 256L;
        public const long SfInputImageMaskOffsetY = 512L;
        /// <summary>
        /// 1024 is bit 10, the highest flag in the set; a new flag would take 2048 to keep every
        /// bit unique.
        /// </summary>
        public const long SfKernelEnabled = 1024L;
        /// <summary>
        /// Every property below uses the same two-step shape: the getter passes ToHandle(this) and
        /// an out slot to the native Get_ export, checks the status, then returns the out value;
        /// the setter passes the value to the Set_ export and checks its status.
        /// </summary>
        public bool Enabled {
            get {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                bool _Property_Res_;
                // The native bool comes back as one byte (marshalled as I1 in the declaration),
                // not as the four-byte Win32 BOOL the marshaller would use by default.
                var _local_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _Property_Res_);
                _local_.ThrowIfError();
                return _Property_Res_;
            }
            set {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Any validation of the new value happens natively; on a rejected value
                // ThrowIfError is reached and the caller gets an exception rather than a silent
                // no-op.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Mask image used with the operator; it is read and written as an Image8Grey object
        /// crossing the boundary by handle.
        /// </summary>
        public MivaNix.Image8Grey InputImageMask {
            get {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _Property_Res_;
                var _local_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_InputImageMask(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _Property_Res_);
                _local_.ThrowIfError();
                // The native export returns instance data, and GetObject turns it into a managed
                // Image8Grey wrapper; whether that wrapper is new or reused is up to the interop
                // library.
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Image8Grey>(_Property_Res_);
            }
            set {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The mask is passed as its native handle via ToHandle(value); the native object
                // keeps its own reference, so later changes to the mask image may be visible to
                // this operator.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_InputImageMask(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }
        /// <summary>
        /// Offsets X and Y are plain Int32 values forwarded as-is; any limit on them relative to
        /// the mask or input image is enforced on the native side.
        /// </summary>
        public System.Int32 InputImageMaskOffsetX {
            get {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                System.Int32 _Property_Res_;
                var _local_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_InputImageMaskOffsetX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _Property_Res_);
                _local_.ThrowIfError();
                return _Property_Res_;
            }
            set {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_InputImageMaskOffsetX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        public System.Int32 InputImageMaskOffsetY {
            get {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                System.Int32 _Property_Res_;
                var _local_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_InputImageMaskOffsetY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _Property_Res_);
                _local_.ThrowIfError();
                return _Property_Res_;
            }
            set {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_InputImageMaskOffsetY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Flag forwarded to native code alongside the per-cell kernel values; what it changes in
        /// Execute is decided natively.
        /// </summary>
        public bool KernelEnabled {
            get {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                bool _Property_Res_;
                var _local_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_KernelEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _Property_Res_);
                _local_.ThrowIfError();
                return _Property_Res_;
            }
            set {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_KernelEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Kernel height and width are forwarded without managed range checks; a value the native
        /// side rejects surfaces through ThrowIfError in the setter.
        /// </summary>
        public System.Int32 KernelHeight {
            get {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                System.Int32 _Property_Res_;
                var _local_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_KernelHeight(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _Property_Res_);
                _local_.ThrowIfError();
                return _Property_Res_;
            }
            set {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_KernelHeight(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// The col argument of GetKernelValue, SetKernelValue, GetMaskValue and SetMaskValue
        /// indexes along this width, and row along KernelHeight.
        /// </summary>
        public System.Int32 KernelWidth {
            get {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                System.Int32 _Property_Res_;
                var _local_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_KernelWidth(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _Property_Res_);
                _local_.ThrowIfError();
                return _Property_Res_;
            }
            set {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_KernelWidth(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// The operation enum is marshalled as its underlying integer, so the managed enum values
        /// must match the native ones exactly.
        /// </summary>
        public MivaNix.ImageProcessing.IPOneImageMorphologyOperationConstants Operation {
            get {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                MivaNix.ImageProcessing.IPOneImageMorphologyOperationConstants _Property_Res_;
                var _local_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_Operation(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _Property_Res_);
                _local_.ThrowIfError();
                return _Property_Res_;
            }
            set {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_Operation(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Name string owned by the native object; it crosses the boundary in both directions as
        /// UTF-8.
        /// </summary>
        public string OperatorName {
            get {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                System.IntPtr _Property_Res_;
                var _local_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_OperatorName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _Property_Res_);
                _local_.ThrowIfError();
                // The getter receives a raw pointer, not a managed string, and GetString converts
                // it; the pointer is not kept after this call.
                return Cognex.Rbbt.Interop.Conversion.GetString(_Property_Res_);
            }
            set {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The setter's declaration marshals the string as LPUTF8Str, so non-ASCII names
                // keep their characters instead of being narrowed to the system code page.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_OperatorName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Read-only here; its value changes only through SuspendChangedEvent and
        /// ResumeAndRaiseChangedEvent, both of which run natively.
        /// </summary>
        public override int ChangedEventSuspended {
            get {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                int _Property_Res_;
                var _local_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _Property_Res_);
                _local_.ThrowIfError();
                return _Property_Res_;
            }
        }
        /// <summary>
        /// Runs the configured operator on inputImage, with regionMode and region passed through to
        /// native code, and returns a new image as IImage.
        /// </summary>
        public MivaNix.IImage Execute(MivaNix.IImage inputImage, MivaNix.RegionModeConstants regionMode, MivaNix.IRegion region) {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // Both image and region travel as native handles from ToHandle; the long entry point
            // name spells out the native parameter list and must match the exported symbol
            // character for character.
            var _local_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), regionMode, Cognex.Rbbt.Interop.Conversion.ToHandle(region), out _OutResult_);
            _local_.ThrowIfError();
            // Conversion happens only after ThrowIfError, so a failed run throws instead of
            // wrapping an unset result.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_OutResult_);
        }
        /// <summary>
        /// Reads one kernel cell at column col, row row (column first); with KernelWidth 5 and
        /// KernelHeight 3, valid cells would run from (0,0) to (4,2), and out-of-range indices are
        /// handled natively.
        /// </summary>
        public System.Int32 GetKernelValue(System.Int32 col, System.Int32 row) {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            System.Int32 _OutResult_;
            var _local_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_GetKernelValue_0_int32_t_1_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), col, row, out _OutResult_);
            _local_.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// Reads one mask cell by the same column-then-row indexing as the kernel; the value
        /// crosses as a one-byte bool.
        /// </summary>
        public bool GetMaskValue(System.Int32 col, System.Int32 row) {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            bool _OutResult_;
            var _local_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_GetMaskValue_0_int32_t_1_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), col, row, out _OutResult_);
            _local_.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// Writes one kernel cell; the order of arguments is column, row, then the new value,
        /// matching the native export's parameter order.
        /// </summary>
        public void SetKernelValue(System.Int32 col, System.Int32 row, System.Int32 newValue) {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_SetKernelValue_0_int32_t_1_int32_t_2_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), col, row, newValue).ThrowIfError();
        }
        /// <summary>
        /// Writes one mask cell; newValue is marshalled as a one-byte bool like the other bool
        /// parameters in this class.
        /// </summary>
        public void SetMaskValue(System.Int32 col, System.Int32 row, bool newValue) {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_SetMaskValue_0_int32_t_1_int32_t_2_bool(Cognex.Rbbt.Interop.Conversion.ToHandle(this), col, row, newValue).ThrowIfError();
        }
        /// <summary>
        /// Forwards to native code, which owns the suspension state read by ChangedEventSuspended
        /// and decides when Changed is raised.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent() {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        /// <summary>
        /// Forwards to native code; callers that batch several property changes pair this with
        /// ResumeAndRaiseChangedEvent on the same instance.
        /// </summary>
        public override void SuspendChangedEvent() {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        /// <summary>
        /// Returns type metadata built by the native side, converted to a managed TypeMeta after
        /// the status check.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta() {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            var _local_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _local_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }
        /// <summary>
        /// The text comes from the native object as a pointer and is converted by GetString; unlike
        /// object.ToString, this throws ObjectDisposedException when the handle field is null.
        /// </summary>
        public override string ToString() {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            System.IntPtr _OutResult_;
            var _local_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _local_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        /// <summary>
        /// Reads the Handle property rather than the field; both refer to the same object, so the
        /// null check means the same thing.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Hashing the native address gives equal hash codes to all wrappers around the same
            // native instance, which Equals relies on.
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Returns false for null or for any object not of this type; for a wrapper of this type
        /// whose handle is null, GetHashCode throws ObjectDisposedException instead.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The pattern match fails on null, so Equals(null) returns false without touching any
            // handle.
            if (!(obj is IPOneImageGreyMorphologyNxM other))
            {
               return false;
            }
            // Equality rests on native handle addresses, so two wrappers around the same native
            // instance compare equal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Handles null on either side without calling Equals on a null reference: null == null is
        /// true, null == x is false, and x == null reaches Equals, which returns false.
        /// </summary>
        public static bool operator ==(IPOneImageGreyMorphologyNxM a, IPOneImageGreyMorphologyNxM b)
        {
            if ((object) a == null) // Necessary because implicit cast will invoke our == operator.
            {
                // Only reached when a is null; the result is true only if b is null too.
                return (object) b == null;
            }
            // Delegates to Equals, so == compares native addresses rather than managed references.
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so the null rules of == hold here too.
        /// </summary>
        public static bool operator !=(IPOneImageGreyMorphologyNxM a, IPOneImageGreyMorphologyNxM b)
        {
            return !(a == b);
        }
        /// <summary>
        /// Holds every native export this class calls, plus the callback delegate type and the
        /// ChangedEvent handler; each export returns a status value as InstanceData and passes
        /// results back through out parameters.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// All imports load from the same native library; the construct export is the only
            /// instance call that takes no instance pointer.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
    
            /// <summary>
            /// Getters pass the instance as an IntPtr from ToHandle and write into the out slot;
            /// bool slots carry MarshalAs I1 so one byte is read.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_InputImageMask")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_InputImageMask(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_InputImageMaskOffsetX")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_InputImageMaskOffsetX(System.IntPtr instance, out System.Int32 _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_InputImageMaskOffsetY")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_InputImageMaskOffsetY(System.IntPtr instance, out System.Int32 _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_KernelEnabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_KernelEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_KernelHeight")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_KernelHeight(System.IntPtr instance, out System.Int32 _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_KernelWidth")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_KernelWidth(System.IntPtr instance, out System.Int32 _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_Operation")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_Operation(System.IntPtr instance, out MivaNix.ImageProcessing.IPOneImageMorphologyOperationConstants _OutResult_);
    
            /// <summary>
            /// The string getter's out value is a plain IntPtr, so the marshaller does not free or
            /// convert it; conversion is left to GetString in the wrapper.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_OperatorName")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_OperatorName(System.IntPtr instance, out System.IntPtr _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Get_ChangedEventSuspended(System.IntPtr instance, out System.Int32 _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)] bool newVal);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_InputImageMask")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_InputImageMask(System.IntPtr instance, System.IntPtr newVal);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_InputImageMaskOffsetX")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_InputImageMaskOffsetX(System.IntPtr instance, System.Int32 newVal);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_InputImageMaskOffsetY")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_InputImageMaskOffsetY(System.IntPtr instance, System.Int32 newVal);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_KernelEnabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_KernelEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)] bool newVal);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_KernelHeight")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_KernelHeight(System.IntPtr instance, System.Int32 newVal);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_KernelWidth")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_KernelWidth(System.IntPtr instance, System.Int32 newVal);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_Operation")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_Operation(System.IntPtr instance, MivaNix.ImageProcessing.IPOneImageMorphologyOperationConstants newVal);
    
            /// <summary>
            /// LPUTF8Str makes the marshaller build a temporary UTF-8 copy of newVal for the
            /// duration of the call.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_OperatorName")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Set_OperatorName(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string newVal);
    
            /// <summary>
            /// Image and region are plain IntPtr handles here; the enum regionMode is passed by
            /// value as its underlying integer.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(System.IntPtr instance, System.IntPtr inputImage, MivaNix.RegionModeConstants regionMode, System.IntPtr region, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_GetKernelValue_0_int32_t_1_int32_tconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_GetKernelValue_0_int32_t_1_int32_tconst_(System.IntPtr instance, System.Int32 col, System.Int32 row, out System.Int32 _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_GetMaskValue_0_int32_t_1_int32_tconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_GetMaskValue_0_int32_t_1_int32_tconst_(System.IntPtr instance, System.Int32 col, System.Int32 row, [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_SetKernelValue_0_int32_t_1_int32_t_2_int32_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_SetKernelValue_0_int32_t_1_int32_t_2_int32_t(System.IntPtr instance, System.Int32 col, System.Int32 row, System.Int32 newValue);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_SetMaskValue_0_int32_t_1_int32_t_2_bool")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_SetMaskValue_0_int32_t_1_int32_t_2_bool(System.IntPtr instance, System.Int32 col, System.Int32 row, [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)] bool newValue);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_SuspendChangedEvent_(System.IntPtr instance);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
    
            /// <summary>
            /// Static exports for the flag values; they take no instance pointer, only an out
            /// Int64, since the values belong to the type.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfEnabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfEnabled(out System.Int64 _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfOperatorName")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfOperatorName(out System.Int64 _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfOperation")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfOperation(out System.Int64 _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfKernelWidth")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfKernelWidth(out System.Int64 _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfKernelHeight")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfKernelHeight(out System.Int64 _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfGetMaskValue")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfGetMaskValue(out System.Int64 _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfGetKernelValue")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfGetKernelValue(out System.Int64 _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfInputImageMask")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfInputImageMask(out System.Int64 _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfInputImageMaskOffsetX")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfInputImageMaskOffsetX(out System.Int64 _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfInputImageMaskOffsetY")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfInputImageMaskOffsetY(out System.Int64 _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfKernelEnabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_Member_Get_SfKernelEnabled(out System.Int64 _OutResult_);
    
            /// <summary>
            /// Signature native code calls back with: the sender and the event argument, both as
            /// instance data that ChangedEvent converts into managed objects.
            /// </summary>
            public delegate void IPOneImageGreyMorphologyNxMChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
    
            /// <summary>
            /// Registers callback for one subscriber id on one native instance; releaseGCHandle is
            /// passed straight through from the interop base class.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_ChangedEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, IPOneImageGreyMorphologyNxMChangedEventCallback callback, System.IntPtr releaseGCHandle);
    
            /// <summary>
            /// Unregisters by instance and subscriber id only, so the id used here must match the
            /// one given at subscription.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_ChangedEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
    
            /// <summary>
            /// Bridge between the native change callback and the managed Changed event; the interop
            /// EventManager creates it and calls Subscribe and Unsubscribe.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
            {
                /// <summary>
                /// The delegate is kept in a field so it stays reachable as long as this handler
                /// object does; a delegate passed to native code that nothing in managed code
                /// references can be collected while native code still holds its pointer.
                /// </summary>
                private IPOneImageGreyMorphologyNxMChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Built once per handler in the constructor, so the same delegate instance is
                    // handed to every Subscribe call; it converts sender and arg0 to managed
                    // objects before calling Raise.
                    callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
                }
                /// <summary>
                /// Passes the stored callback and the base class's release pointer to the native
                /// subscribe export, throwing if the native side reports an error.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Mirrors Subscribe with the same owner and id; no callback is needed to
                /// unregister.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphologyNxM_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

            }  
        }
    }
}
