namespace MivaNix.ImageProcessing {
    using Interop = Cognex.Rbbt.Interop;
    using Cognex.Rbbt;
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Managed wrapper over a native conversion-settings object. Every member forwards to the
    /// native library through the handle, and any error status the native side returns is rethrown
    /// as an exception.
    /// </summary>
    public sealed class ImageConvertRunParams : ChangedEventShareableBase, IObject {
        /// <summary>
        /// This is the only link to the native object. Every member checks it for null first, so a
        /// wrapper without a handle fails with ObjectDisposedException instead of passing a null
        /// handle to native code.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        
        public override Interop.IInteropHandle Handle {
            get {
                return _interopHandle;
            }
        }
        
        /// <summary>
        /// The Sf constants are single-bit flags, each a distinct power of two, so they can be
        /// combined with bitwise OR. For example, SfRunMode | SfBayerType gives 1 + 2048 = 2049. A
        /// new flag must take an unused bit, such as 4096, or it would be indistinguishable from an
        /// existing one.
        /// </summary>
        public const long SfRunMode = 1;
        
        public const long SfSharePixelsIfPossible = 2;
        
        public const long SfColorFromBayerRedScale = 4;
        
        public const long SfColorFromBayerGreenScale = 8;
        
        public const long SfColorFromBayerBlueScale = 16;
        
        public const long SfIntensityFromBayerRedWeight = 32;
        
        public const long SfIntensityFromBayerGreenWeight = 64;
        
        public const long SfIntensityFromBayerBlueWeight = 128;
        
        public const long SfIntensityFromWeightedRGBRedWeight = 256;
        
        public const long SfIntensityFromWeightedRGBGreenWeight = 512;
        
        public const long SfIntensityFromWeightedRGBBlueWeight = 1024;
        
        public const long SfBayerType = 2048;
        
        /// <summary>
        ///Default constructor.
        ///SetDefaults should be used on themselves to set up
        ///the default parameters.
        ///</summary>
        public ImageConvertRunParams() {
            // The native constructor reports its status and the new instance separately. The
            // handle is only wrapped after ThrowIfError succeeds, so a failed construction never
            // produces a wrapper.
            Interop.InstanceData _interopResult_;
            Interop.InstanceData _OutResult_;
            _interopResult_ = InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Construct_(out _OutResult_);
            _interopResult_.ThrowIfError();
            _interopHandle = new Interop.InteropHandle(_OutResult_);
        }
        
        /// <summary>
        /// Wraps an existing native instance without creating a new one. The shown code does not
        /// check the handle here; a null handle only surfaces later as ObjectDisposedException.
        /// </summary>
        internal ImageConvertRunParams(Interop.InteropHandle handle) {
            _interopHandle = handle;
        }
        
        /// <summary>
        /// Subscriptions are routed through the native event manager under event index 0. Adding
        /// and removing must use the same index, or removal will not find the handler.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed {
            add {
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // ChangedEvent is the adapter that turns native callbacks into this managed event.
                Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove {
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }
        
        /// <summary>
        ///Weight for combining weighted RGB colors to generate intensity image.
        ///Valid range of values is [0, infinity]
        ///0 = no contribution at all from the blue color band
        ///1 = equal contribution from each color band
        ///2 = blue color band contributes with double the weight of other two
        ///componants
        ///</summary>
        public double IntensityFromWeightedRGBBlueWeight {
            get {
                Interop.InstanceData _interopResult_;
                double _OutResult_;
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The value is read from the native object on every access and is not cached, so
                // changes made on the native side are always visible.
                _interopResult_ = InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromWeightedRGBBlueWeight(Interop.Conversion.ToHandle(this), out _OutResult_);
                _interopResult_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Setting a value goes straight to native code. Range checks, such as the [0,
                // infinity] range in the summary, are applied there, and a rejected value surfaces
                // as an exception from ThrowIfError.
                InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromWeightedRGBBlueWeight(Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        /// <summary>
        ///Weight for combining weighted RGB colors to generate intensity image.
        ///Valid range of values is [0, infinity]
        ///0 = no contribution at all from the green color band
        ///1 = equal contribution from each color band
        ///2 = green color band contributes with double the weight of other two
        ///componants
        ///</summary>
        public double IntensityFromWeightedRGBGreenWeight {
            get {
                Interop.InstanceData _interopResult_;
                double _OutResult_;
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                _interopResult_ = InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromWeightedRGBGreenWeight(Interop.Conversion.ToHandle(this), out _OutResult_);
                _interopResult_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromWeightedRGBGreenWeight(Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        /// <summary>
        ///Weight for combining weighted RGB colors to generate intensity image.
        ///Valid range of values is [0, infinity]
        ///0 = no contribution at all from the red color band
        ///1 = equal contribution from each color band
        ///2 = red color band contributes with double the weight of other two
        ///componants
        ///</summary>
        public double IntensityFromWeightedRGBRedWeight {
            get {
                Interop.InstanceData _interopResult_;
                double _OutResult_;
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                _interopResult_ = InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromWeightedRGBRedWeight(Interop.Conversion.ToHandle(this), out _OutResult_);
                _interopResult_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromWeightedRGBRedWeight(Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        public ImageConvertRunModeConstants RunMode {
            get {
                Interop.InstanceData _interopResult_;
                ImageConvertRunModeConstants _OutResult_;
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                _interopResult_ = InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Get_RunMode(Interop.Conversion.ToHandle(this), out _OutResult_);
                _interopResult_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // RunMode crosses the boundary as the enum's underlying value. The native side
                // must understand every member of ImageConvertRunModeConstants.
                InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Set_RunMode(Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        /// <summary>
        ///Share pixels (aka zero-copy) from the input image object with the output
        ///image object if possible.
        ///Normally the output is modified version of the input but, if zero-copy is
        ///possible, the output becomes the pixel data from the input.
        ///</summary>
        public bool SharePixelsIfPossible {
            get {
                Interop.InstanceData _interopResult_;
                bool _OutResult_;
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                _interopResult_ = InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Get_SharePixelsIfPossible(Interop.Conversion.ToHandle(this), out _OutResult_);
                _interopResult_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The bool is marshalled as one byte, as declared on the native import.
                InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Set_SharePixelsIfPossible(Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        /// <summary>
        ///Type of Bayer mosaic pattern present in the image.
        ///ESTIMATED will cause GetInputImageBayerTypeEstimate-like
        ///calculations to be performed on each input image.  If the
        ///input image is known to be a specific type, then that should
        ///be specified here.  Specifying the explicit type instead of
        ///ESTIMATED will considerably speed up the conversion always
        ///using ESTIMATED.
        ///</summary>
        public ImageConvertBayerTypeConstants BayerType {
            get {
                Interop.InstanceData _interopResult_;
                ImageConvertBayerTypeConstants _OutResult_;
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                _interopResult_ = InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Get_BayerType(Interop.Conversion.ToHandle(this), out _OutResult_);
                _interopResult_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // BayerType is passed through as the enum value, and the native side decides
                // whether an estimate is computed for each image.
                InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Set_BayerType(Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        /// <summary>
        ///Scaling to apply to the blue color component coming from a single
        ///Bayer color pixel when converting the compromised (Bayer only) image
        ///into a color image.
        ///</summary>
        public double ColorFromBayerBlueScale {
            get {
                Interop.InstanceData _interopResult_;
                double _OutResult_;
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                _interopResult_ = InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Get_ColorFromBayerBlueScale(Interop.Conversion.ToHandle(this), out _OutResult_);
                _interopResult_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Set_ColorFromBayerBlueScale(Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        /// <summary>
        ///Scaling to apply to the green color component coming from a single
        ///Bayer color pixel when converting the compromised (Bayer only) image
        ///into a color image.
        ///</summary>
        public double ColorFromBayerGreenScale {
            get {
                Interop.InstanceData _interopResult_;
                double _OutResult_;
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                _interopResult_ = InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Get_ColorFromBayerGreenScale(Interop.Conversion.ToHandle(this), out _OutResult_);
                _interopResult_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Set_ColorFromBayerGreenScale(Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        /// <summary>
        ///Scaling to apply to the red color component coming from a single
        ///Bayer color pixel when converting the compromised (Bayer only) image
        ///into a color image.
        ///</summary>
        public double ColorFromBayerRedScale {
            get {
                Interop.InstanceData _interopResult_;
                double _OutResult_;
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                _interopResult_ = InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Get_ColorFromBayerRedScale(Interop.Conversion.ToHandle(this), out _OutResult_);
                _interopResult_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Set_ColorFromBayerRedScale(Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        /// <summary>
        ///Scaling to apply to the blue color component coming from a single Bayer
        ///color pixel when converting the compromised (Bayer only) image into an
        ///intensity image.
        ///</summary>
        public double IntensityFromBayerBlueWeight {
            get {
                Interop.InstanceData _interopResult_;
                double _OutResult_;
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                _interopResult_ = InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromBayerBlueWeight(Interop.Conversion.ToHandle(this), out _OutResult_);
                _interopResult_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromBayerBlueWeight(Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        /// <summary>
        ///Scaling to apply to the green color component coming from a single Bayer
        ///color pixel when converting the compromised (Bayer only) image into an
        ///intensity image.
        ///</summary>
        public double IntensityFromBayerGreenWeight {
            get {
                Interop.InstanceData _interopResult_;
                double _OutResult_;
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                _interopResult_ = InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromBayerGreenWeight(Interop.Conversion.ToHandle(this), out _OutResult_);
                _interopResult_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromBayerGreenWeight(Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        /// <summary>
        ///Scaling to apply to the red color component coming from a single Bayer
        ///color pixel when converting the compromised (Bayer only) image into an
        ///intensity image.
        ///</summary>
        public double IntensityFromBayerRedWeight {
            get {
                Interop.InstanceData _interopResult_;
                double _OutResult_;
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                _interopResult_ = InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromBayerRedWeight(Interop.Conversion.ToHandle(this), out _OutResult_);
                _interopResult_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromBayerRedWeight(Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        /// <summary>
        ///The Changed event determination will be suspended if the value
        ///of getChangedEventSuspended is non-zero.
        ///ResumeAndRaiseChangedEvent decrements the suspended counter by
        ///one and will raise a the Changed event in the process if the
        ///getChangedEventSuspended countter is already zero.
        ///Suspends need to be matched by a corresponding SuspendChangedEvent
        ///class calls.
        ///</summary>
        public override int ChangedEventSuspended {
            // The counter is read from the native object on each access. Zero means Changed events
            // are raised normally.
            get {
                Interop.InstanceData _interopResult_;
                int _OutResult_;
                if ((object)_interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                _interopResult_ = InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_Get_ChangedEventSuspended(Interop.Conversion.ToHandle(this), out _OutResult_);
                _interopResult_.ThrowIfError();
                return _OutResult_;
            }
        }
        
        /// <summary>
        ///Reenables raising of Changed event and raises the Changed event if
        ///the caller has lifted the suspension from all level that previously
        ///were added using SuspendChangedEvent.
        ///</summary>
        public override void ResumeAndRaiseChangedEvent() {
            if ((object)_interopHandle == null) {
                throw new System.ObjectDisposedException("Handle");
            }
            // Each call here should pair with an earlier SuspendChangedEvent. The event is raised
            // only when the counter reaches zero, so after two suspends it takes two resumes
            // before Changed fires.
            InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_ResumeAndRaiseChangedEvent_(Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        
        /// <summary>
        ///Suspends raising of the Changed event until
        ///ResumeAndRaiseChangedEvent is called.
        ///</summary>
        public override void SuspendChangedEvent() {
            if ((object)_interopHandle == null) {
                throw new System.ObjectDisposedException("Handle");
            }
            // Suspensions nest: each call adds one level that needs a matching resume.
            InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_SuspendChangedEvent_(Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        
        public override MivaNix.Meta.TypeMeta GetTypeMeta() {
            Interop.InstanceData _interopResult_;
            Interop.InstanceData _OutResult_;
            if ((object)_interopHandle == null) {
                throw new System.ObjectDisposedException("Handle");
            }
            _interopResult_ = InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_GetTypeMeta_const_(Interop.Conversion.ToHandle(this), out _OutResult_);
            _interopResult_.ThrowIfError();
            // The type description comes from the native instance, so it reflects the native type
            // rather than this wrapper class.
            return Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }
        
        public override string ToString() {
            Interop.InstanceData _interopResult_;
            nint _OutResult_;
            if ((object)_interopHandle == null) {
                throw new System.ObjectDisposedException("Handle");
            }
            _interopResult_ = InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_ToString_(Interop.Conversion.ToHandle(this), out _OutResult_);
            _interopResult_.ThrowIfError();
            // The native side returns a pointer to text, which GetString turns into a managed
            // string.
            return Interop.Conversion.GetString(_OutResult_);
        }
        
        public override int GetHashCode() {
            // The hash is derived from the native address. Two wrappers around the same native
            // instance therefore hash alike, whatever their settings.
            if ((object)Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            return Handle.Address.GetHashCode();
        }
        
        public override bool Equals(object obj) {
            if (!(obj is ImageConvertRunParams other)) { return false; }
            // Equality follows the native address, not the parameter values. Two
            // separate instances holding identical settings are not considered equal by this test.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }
        
        public static bool operator ==(ImageConvertRunParams a, ImageConvertRunParams b) {
            // Two null references compare equal. A null on only the left is unequal to any
            // instance. Otherwise the comparison defers to Equals.
            if ((object)a == null) { return (object)b == null; }
            return a.Equals(b);
        }
        
        public static bool operator !=(ImageConvertRunParams a, ImageConvertRunParams b) {
            // Defined as the exact negation of ==, so the two operators always agree.
            return !(a == b);
        }
        
        /// <summary>
        /// Holds the native entry points. Each returns a status that callers turn into an exception
        /// with ThrowIfError.
        /// </summary>
        private class InteropSupport {
            
            /// <summary>
            ///Default constructor.
            ///SetDefaults should be used on themselves to set up
            ///the default parameters.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Construct_")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Construct_(out Interop.InstanceData _OutResult_);
            
            /// <summary>
            ///Weight for combining weighted RGB colors to generate intensity image.
            ///Valid range of values is [0, infinity]
            ///0 = no contribution at all from the blue color band
            ///1 = equal contribution from each color band
            ///2 = blue color band contributes with double the weight of other two
            ///componants
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromWeightedRGBBlueW" +
                    "eight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromWeightedRGBBlueWeight(nint instance, out double _OutResult_);
            
            /// <summary>
            ///Weight for combining weighted RGB colors to generate intensity image.
            ///Valid range of values is [0, infinity]
            ///0 = no contribution at all from the green color band
            ///1 = equal contribution from each color band
            ///2 = green color band contributes with double the weight of other two
            ///componants
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromWeightedRGBGreen" +
                    "Weight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromWeightedRGBGreenWeight(nint instance, out double _OutResult_);
            
            /// <summary>
            ///Weight for combining weighted RGB colors to generate intensity image.
            ///Valid range of values is [0, infinity]
            ///0 = no contribution at all from the red color band
            ///1 = equal contribution from each color band
            ///2 = red color band contributes with double the weight of other two
            ///componants
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromWeightedRGBRedWe" +
                    "ight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromWeightedRGBRedWeight(nint instance, out double _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Get_RunMode")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Get_RunMode(nint instance, out ImageConvertRunModeConstants _OutResult_);
            
            /// <summary>
            ///Share pixels (aka zero-copy) from the input image object with the output
            ///image object if possible.
            ///Normally the output is modified version of the input but, if zero-copy is
            ///possible, the output becomes the pixel data from the input.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Get_SharePixelsIfPossible")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Get_SharePixelsIfPossible(nint instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            
            /// <summary>
            ///Type of Bayer mosaic pattern present in the image.
            ///ESTIMATED will cause GetInputImageBayerTypeEstimate-like
            ///calculations to be performed on each input image.  If the
            ///input image is known to be a specific type, then that should
            ///be specified here.  Specifying the explicit type instead of
            ///ESTIMATED will considerably speed up the conversion always
            ///using ESTIMATED.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Get_BayerType")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Get_BayerType(nint instance, out ImageConvertBayerTypeConstants _OutResult_);
            
            /// <summary>
            ///Scaling to apply to the blue color component coming from a single
            ///Bayer color pixel when converting the compromised (Bayer only) image
            ///into a color image.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Get_ColorFromBayerBlueScal" +
                    "e")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Get_ColorFromBayerBlueScale(nint instance, out double _OutResult_);
            
            /// <summary>
            ///Scaling to apply to the green color component coming from a single
            ///Bayer color pixel when converting the compromised (Bayer only) image
            ///into a color image.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Get_ColorFromBayerGreenSc" +
                    "ale")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Get_ColorFromBayerGreenScale(nint instance, out double _OutResult_);
            
            /// <summary>
            ///Scaling to apply to the red color component coming from a single
            ///Bayer color pixel when converting the compromised (Bayer only) image
            ///into a color image.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Get_ColorFromBayerRedScale")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Get_ColorFromBayerRedScale(nint instance, out double _OutResult_);
            
            /// <summary>
            ///Scaling to apply to the blue color component coming from a single Bayer
            ///color pixel when converting the compromised (Bayer only) image into an
            ///intensity image.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromBayerBlue" +
                    "Weight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromBayerBlueWeight(nint instance, out double _OutResult_);
            
            /// <summary>
            ///Scaling to apply to the green color component coming from a single Bayer
            ///color pixel when converting the compromised (Bayer only) image into an
            ///intensity image.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromBayerGree" +
                    "nWeight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromBayerGreenWeight(nint instance, out double _OutResult_);
            
            /// <summary>
            ///Scaling to apply to the red color component coming from a single Bayer
            ///color pixel when converting the compromised (Bayer only) image into an
            ///intensity image.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromBayerRedW" +
                    "eight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Get_IntensityFromBayerRedWeight(nint instance, out double _OutResult_);
            
            /// <summary>
            ///The Changed event determination will be suspended if the value
            ///of getChangedEventSuspended is non-zero.
            ///ResumeAndRaiseChangedEvent decrements the suspended counter by
            ///one and will raise a the Changed event in the process if the
            ///getChangedEventSuspended countter is already zero.
            ///Suspends need to be matched by a corresponding SuspendChangedEvent
            ///class calls.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Get_ChangedEventSuspended")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Get_ChangedEventSuspended(nint instance, out int _OutResult_);
            
            /// <summary>
            ///Weight for combining weighted RGB colors to generate intensity image.
            ///Valid range of values is [0, infinity]
            ///0 = no contribution at all from the blue color band
            ///1 = equal contribution from each color band
            ///2 = blue color band contributes with double the weight of other two
            ///componants
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromWeightedRGBBlue" +
                    "Weight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromWeightedRGBBlueWeight(nint instance, double newVal);
            
            /// <summary>
            ///Weight for combining weighted RGB colors to generate intensity image.
            ///Valid range of values is [0, infinity]
            ///0 = no contribution at all from the green color band
            ///1 = equal contribution from each color band
            ///2 = green color band contributes with double the weight of other two
            ///componants
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromWeightedRGBGree" +
                    "nWeight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromWeightedRGBGreenWeight(nint instance, double newVal);
            
            /// <summary>
            ///Weight for combining weighted RGB colors to generate intensity image.
            ///Valid range of values is [0, infinity]
            ///0 = no contribution at all from the red color band
            ///1 = equal contribution from each color band
            ///2 = red color band contributes with double the weight of other two
            ///componants
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromWeightedRGBRedW" +
                    "eight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromWeightedRGBRedWeight(nint instance, double newVal);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Set_RunMode")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Set_RunMode(nint instance, ImageConvertRunModeConstants newVal);
            
            /// <summary>
            ///Share pixels (aka zero-copy) from the input image object with the output
            ///image object if possible.
            ///Normally the output is modified version of the input but, if zero-copy is
            ///possible, the output becomes the pixel data from the input.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Set_SharePixelsIfPossible")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Set_SharePixelsIfPossible(nint instance, [MarshalAs(UnmanagedType.I1)] bool newVal);
            
            /// <summary>
            ///Type of Bayer mosaic pattern present in the image.
            ///ESTIMATED will cause GetInputImageBayerTypeEstimate-like
            ///calculations to be performed on each input image.  If the
            ///input image is known to be a specific type, then that should
            ///be specified here.  Specifying the explicit type instead of
            ///ESTIMATED will considerably speed up the conversion always
            ///using ESTIMATED.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Set_BayerType")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Set_BayerType(nint instance, ImageConvertBayerTypeConstants newVal);
            
            /// <summary>
            ///Scaling to apply to the blue color component coming from a single
            ///Bayer color pixel when converting the compromised (Bayer only) image
            ///into a color image.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Set_ColorFromBayerBlueScal" +
                    "e")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Set_ColorFromBayerBlueScale(nint instance, double newVal);
            
            /// <summary>
            ///Scaling to apply to the green color component coming from a single
            ///Bayer color pixel when converting the compromised (Bayer only) image
            ///into a color image.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Set_ColorFromBayerGreenSc" +
                    "ale")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Set_ColorFromBayerGreenScale(nint instance, double newVal);
            
            /// <summary>
            ///Scaling to apply to the red color component coming from a single
            ///Bayer color pixel when converting the compromised (Bayer only) image
            ///into a color image.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Set_ColorFromBayerRedScale")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Set_ColorFromBayerRedScale(nint instance, double newVal);
            
            /// <summary>
            ///Scaling to apply to the blue color component coming from a single Bayer
            ///color pixel when converting the compromised (Bayer only) image into an
            ///intensity image.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromBayerBlue" +
                    "Weight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromBayerBlueWeight(nint instance, double newVal);
            
            /// <summary>
            ///Scaling to apply to the green color component coming from a single Bayer
            ///color pixel when converting the compromised (Bayer only) image into an
            ///intensity image.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromBayerGree" +
                    "nWeight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromBayerGreenWeight(nint instance, double newVal);
            
            /// <summary>
            ///Scaling to apply to the red color component coming from a single Bayer
            ///color pixel when converting the compromised (Bayer only) image into an
            ///intensity image.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromBayerRedW" +
                    "eight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Set_IntensityFromBayerRedWeight(nint instance, double newVal);
            
            /// <summary>
            ///Reenables raising of Changed event and raises the Changed event if
            ///the caller has lifted the suspension from all level that previously
            ///were added using SuspendChangedEvent.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_ResumeAndRaiseChangedEvent_")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_ResumeAndRaiseChangedEvent_(nint instance);
            
            /// <summary>
            ///Suspends raising of the Changed event until
            ///ResumeAndRaiseChangedEvent is called.
            ///</summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_SuspendChangedEvent_")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_SuspendChangedEvent_(nint instance);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_GetTypeMeta_const_")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_GetTypeMeta_const_(nint instance, out Interop.InstanceData _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_ToString_")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_ToString_(nint instance, out System.IntPtr _OutResult_);
            
            /// <summary>
            /// These entry points read the flag values from the native library. They can serve to
            /// confirm that the managed Sf constants agree with the native ones.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfRunMode")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfRunMode(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfSharePixelsIfPoss" +
                    "ible")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfSharePixelsIfPossible(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfColorFromBayerRe" +
                    "dScale")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfColorFromBayerRedScale(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfColorFromBayerGr" +
                    "eenScale")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfColorFromBayerGreenScale(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfColorFromBayerBl" +
                    "ueScale")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfColorFromBayerBlueScale(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfIntensityFromBa" +
                    "yerRedWeight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfIntensityFromBayerRedWeight(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfIntensityFromBa" +
                    "yerGreenWeight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfIntensityFromBayerGreenWeight(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfIntensityFromBa" +
                    "yerBlueWeight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfIntensityFromBayerBlueWeight(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfIntensityFromWe" +
                    "ightedRGBRedWeight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfIntensityFromWeightedRGBRedWeight(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfIntensityFromWe" +
                    "ightedRGBGreenWeight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfIntensityFromWeightedRGBGreenWeight(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfIntensityFromWe" +
                    "ightedRGBBlueWeight")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfIntensityFromWeightedRGBBlueWeight(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfBayerType")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_Member_Get_SfBayerType(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_ChangedEvent_Subscribe")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_ChangedEvent_Subscribe(nint instance, long subscriberId, ImageConvertRunParamsChangedEventCallback callback, nint releaseGCHandle);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageConvertRunParams_ChangedEvent_Unsubscribe")]
            public static extern Interop.InstanceData MivaNix_ImageProcessing_ImageConvertRunParams_ChangedEvent_Unsubscribe(nint instance, long subscriberId);

            /// <summary>
            /// Bridges native change notifications into the managed Changed event. Each callback's
            /// sender and argument are converted into managed objects before the event is raised.
            /// </summary>
            public class ChangedEvent : Interop.InteropEventHandler<ChangedEventArgs> {
                
                /// <summary>
                /// The delegate is kept in a field so that it stays referenced while native code
                /// holds it. If it were collected, a later callback from native code would call
                /// into freed memory.
                /// </summary>
                private ImageConvertRunParamsChangedEventCallback callback;
                
                public ChangedEvent() {
                    this.callback = delegate (Interop.InstanceData sender, Interop.InstanceData arg0) {
                        // The sender is converted as a plain object because native code supplies
                        // it, and its managed type is not fixed here.
                        this.Raise(Interop.Conversion.GetObject<object>(sender), Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }
                
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
                    // The stored delegate is passed, not a new lambda, so that native code always
                    // calls the instance kept alive by the field.
                    InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(nint eventOwner, long subscriberId) {
                    InteropSupport.MivaNix_ImageProcessing_ImageConvertRunParams_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// Signature of the native callback. It must match the native declaration exactly,
            /// including the [Out] marking on the argument.
            /// </summary>
            public delegate void ImageConvertRunParamsChangedEventCallback(Interop.InstanceData sender, [Out] Interop.InstanceData arg0);
        }
    }
}
