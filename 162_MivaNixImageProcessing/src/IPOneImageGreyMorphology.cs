using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;

namespace MivaNix.ImageProcessing {
    #region IPOneImageGreyMorphology
    
    /// <summary>
    /// This operator performs Grey Morphology operations.
    /// Eroding the image will shrink bright components and expand dark ones.
    /// Dilating the image will shrink dark components and expand bright ones.
    /// Opening will shrink bright components. Closing will shrink dark components.
    /// A structuring element consisting of 9 pixels in a 3x3 neighborhood configuration is applied to
    /// the image to determine which pixels to include for the operationa and which to exclude.
    /// </summary>
    public sealed class IPOneImageGreyMorphology: ChangedEventShareableBase, IIPOneImageOperator
    {
        private InteropHandle _interopHandle;
        /// <summary>
        /// This constructor adopts an existing native handle without constructing a new native
        /// object. It is used when a native call hands back an instance of this type. The handle
        /// may be shared with other wrappers of the same native object.
        /// </summary>
        internal IPOneImageGreyMorphology(InteropHandle handle) {_interopHandle = handle;}
        #region Construction
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public IPOneImageGreyMorphology()
        {
            // The native constructor reports failure through its returned status. ThrowIfError
            // runs before the handle is wrapped, so a failed construction never leaves a wrapper
            // holding an invalid instance.
            InstanceData _OutResult_; var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_Construct_(out _OutResult_); _result_.ThrowIfError();
            // Every member below checks this field for null and throws ObjectDisposedException.
            // The field must therefore be non-null for the wrapper to be usable.
            _interopHandle = new InteropHandle(_OutResult_);
        }
        #endregion Construction
        
        #region Operators
        /// <summary>
        /// Returns true if the <see cref="IPOneImageGreyMorphology"/> have the same value.
        /// </summary>
        public static bool operator==(IPOneImageGreyMorphology a, IPOneImageGreyMorphology b)
        {
            // A null left side is handled here so that Equals is never called on null. Two nulls
            // are equal, and null against an instance is unequal. A null right side reaches
            // Equals, which returns false.
            if (ReferenceEquals(a, null)) { return ReferenceEquals(b, null); };
            return a.Equals(b);
        }
        
        /// <summary>
        /// Returns false if the <see cref="IPOneImageGreyMorphology"/> have the same value.
        /// </summary>
        public static bool operator!=(IPOneImageGreyMorphology a, IPOneImageGreyMorphology b)
        {
            // Defined through operator== so that the null handling and handle comparison stay in
            // one place.
            return !(a == b);
        }
        #endregion Operators
        #region Properties

        /// <summary>
        /// Gets the interop handle for this object instance.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle;}}
        #region Changed Event Support
        /// <summary>
        /// Notifies when any fields have changed.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // Checked before the event manager is touched, so subscribing on a wrapper without
                // a handle fails with ObjectDisposedException rather than inside native code.
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Subscriber id 0 is passed on both subscribe and unsubscribe. The two calls must
                // keep using the same id, or a handler would never be detached.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }

                // Removal uses the same handle and id as add. The event manager pairs them to find
                // the native subscription to release.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }
        #endregion Changed Event Support

        /// <summary>
        /// Grey elements configuration.
        /// </summary>
        public IPOneImageGreyMorphology3x3ElementCollection Elements
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Each call asks native code for the collection afresh. The returned wrapper
                // refers to the operator's own element configuration rather than a snapshot, so
                // edits to it act on this operator.
                InstanceData _OutResult_; var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_Elements(Conversion.ToHandle(this), out _OutResult_); _result_.ThrowIfError();
                return Conversion.GetObject<IPOneImageGreyMorphology3x3ElementCollection>(_OutResult_);
            }
        }

        /// <summary>
        /// Specifies if the operator is enabled or not.
        /// Legal Values: true
        ///             , false
        /// </summary>
        public bool Enabled
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                bool _OutResult_; var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_Enabled(Conversion.ToHandle(this), out _OutResult_); _result_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // The native side validates the value. A rejected value surfaces as the exception
                // thrown by ThrowIfError, not as a silent no-op.
                var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_Set_Enabled(Conversion.ToHandle(this), value); _result_.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the Height property. Height
        /// </summary>
        public int Height
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Read-only. The value comes from the native operator and has no setter here. It
                // is reported under the SfHeight change flag.
                int _OutResult_; var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_Height(Conversion.ToHandle(this), out _OutResult_); _result_.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// The operation to be perfmored.
        /// </summary>
        /// <seealso cref="IPOneImageMorphologyOperationConstants"/>
        /// <remarks>
        /// <list type="bullet">
        /// <item><description><b>IPOneImageMorphologyOperationConstants.Dilate</b>:
        /// A dilation fills holes and extends bright areas in the image.
        /// When dilating pixels, the result pixel is set to the maximum
        /// value of the selected neighborhood set.</description></item>
        /// <item><description><b>IPOneImageMorphologyOperationConstants.Erode</b>:
        /// An erosion reduces the bright areas in the image.
        /// When eroding pixels, the result pixel is set to the minimum
        /// value of the selected neighborhood set.</description></item>
        /// <item><description><b>IPOneImageMorphologyOperationConstants.Open</b>:
        /// Performs an erosion followed by a dilation.</description></item>
        /// <item><description><b>IPOneImageMorphologyOperationConstants.Close</b>:
        /// Performs a dilation followed by an erosion.</description></item>
        /// </list>
        /// </remarks>
        public IPOneImageMorphologyOperationConstants Operation
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IPOneImageMorphologyOperationConstants _OutResult_; var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_Operation(Conversion.ToHandle(this), out _OutResult_); _result_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Only values defined by IPOneImageMorphologyOperationConstants are meaningful.
                // The enum is passed by value, so an undefined cast integer reaches native code
                // and is subject to its validation there.
                var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_Set_Operation(Conversion.ToHandle(this), value); _result_.ThrowIfError();
            }
        }

        /// <summary>
        /// Specifies the icon label in the diagram inspection step.
        /// Legal Values: allowable string of minimum 0 length and maximum 31 length
        ///             ""
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="string")]
        public string OperatorName
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _OutResult_; var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_OperatorName(Conversion.ToHandle(this), out _OutResult_); _result_.ThrowIfError();
                // The native call returns a pointer to string data. Conversion.GetString turns it
                // into a managed string before returning.
                return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // The string is marshalled as UTF-8 through LPUTF8Str. The documented limit of 31
                // is enforced natively, and a violation comes back as an error status that
                // ThrowIfError raises.
                var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_Set_OperatorName(Conversion.ToHandle(this), value); _result_.ThrowIfError();
            }
        }

        /// <summary>
        /// Specifies the horizontal index of the origin element of the structuring element.
        /// Default value: 0
        /// Legal Values: 0
        ///             , 1
        ///             , 2
        /// </summary>
        public int OriginX
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                int _OutResult_; var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_OriginX(Conversion.ToHandle(this), out _OutResult_); _result_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Legal values are 0, 1 and 2, indexing a column of the 3x3 element. Anything else
                // is left to native validation, which reports it through ThrowIfError.
                var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_Set_OriginX(Conversion.ToHandle(this), value); _result_.ThrowIfError();
            }
        }

        /// <summary>
        /// Specifies the vertical index of the origin element of the structuring element.
        /// Default value: 0
        /// Legal Values: 0
        ///             , 1
        ///             , 2
        /// </summary>
        public int OriginY
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                int _OutResult_; var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_OriginY(Conversion.ToHandle(this), out _OutResult_); _result_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Legal values are 0, 1 and 2, indexing a row of the 3x3 element. As with OriginX,
                // the range check happens in native code.
                var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_Set_OriginY(Conversion.ToHandle(this), value); _result_.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the Width property. Width
        /// </summary>
        public int Width
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Read-only. The value comes from native code and is reported under the SfWidth
                // change flag.
                int _OutResult_; var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_Width(Conversion.ToHandle(this), out _OutResult_); _result_.ThrowIfError();
                return _OutResult_;
            }
        }
        #endregion Properties
        
        #region Methods
        /// <summary>
        /// Reports whether the <see cref="Changed"/> event is being suspended.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Returned as an int rather than a bool. This fits a count of nested suspensions,
                // so callers should test for a non-zero value rather than compare with 1.
                int _OutResult_; var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _OutResult_); _result_.ThrowIfError();
                return _OutResult_;
            }
        }
        
        /// <summary>
        /// Executes the operator.
        /// </summary>
        public MivaNix.IImage Execute(MivaNix.IImage inputImage, RegionModeConstants regionMode, MivaNix.IRegion region)
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            // The image, mode and region are passed as native handles. The result is a new image
            // wrapper built from the returned instance data. Any native failure, such as an
            // incompatible input, is raised by ThrowIfError before a wrapper is created.
            InstanceData _OutResult_; var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(Conversion.ToHandle(this), Conversion.ToHandle(inputImage), regionMode, Conversion.ToHandle(region), out _OutResult_); _result_.ThrowIfError();
            return Conversion.GetObject<MivaNix.IImage>(_OutResult_);
        }
        
        /// <summary>
        /// Resumes event notification, and raises <see cref="Changed"/> event.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            // Pair every SuspendChangedEvent with this call. Otherwise Changed stays silenced for
            // subscribers.
            var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)); _result_.ThrowIfError();
        }
        
        /// <summary>
        /// Suppresses all event notification.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            // While suspended, property changes do not raise Changed until
            // ResumeAndRaiseChangedEvent is called.
            var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_SuspendChangedEvent_(Conversion.ToHandle(this)); _result_.ThrowIfError();
        }
        
        /// <summary>
        /// Gets a <see cref="MivaNix.Meta.TypeMeta"/> object relevant for this runtime instance.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            // The type metadata is produced by native code for this instance, not built from
            // reflection on the managed type.
            InstanceData _OutResult_; var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_GetTypeMeta_const_(Conversion.ToHandle(this), out _OutResult_); _result_.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }
        
        /// <summary>
        /// Serializes the object members into a string.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            // Serialization is done natively, so the text reflects the native state, including the
            // element configuration.
            IntPtr _OutResult_; var _result_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_ToString_(Conversion.ToHandle(this), out _OutResult_); _result_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        #endregion Methods
        #region Override and Virtual Functions
        /// <summary>
        /// Returns the hash code of the <see cref="IPOneImageGreyMorphology"/>.
        /// </summary>
        public override int GetHashCode() {if (Handle == null) { throw new ObjectDisposedException("Handle"); }
    // The hash comes from the native address, not from the operator's settings. It stays stable
    // while properties change, so the instance can sit in a hash set or dictionary across edits.
    return Handle.Address.GetHashCode(); }
        
        /// <summary>
        /// Returns true if the <see cref="IPOneImageGreyMorphology"/> have the same value.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is IPOneImageGreyMorphology other)) { return false; }
            // Equality is decided by the native handle address. So two wrappers are equal only
            // when they wrap the same native object. Two operators with identical settings but
            // separate native instances compare unequal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        #endregion Override and Virtual Functions
        
        
        #region Inline Members

        #region Scalar Members
        #region Member Flags
        /// <summary>
        /// For use with <see cref="Changed"/> event. Specifies the Enabled field.
        /// </summary>
        public const long SfEnabled = 0x1;
        /// <summary>
        /// For use with <see cref="Changed"/> event. Specifies the OperatorName field.
        /// </summary>
        public const long SfOperatorName = 0x2;
        /// <summary>
        /// For use with <see cref="Changed"/> event. Specifies the Elements field.
        /// </summary>
        public const long SfElements = 0x4;
        /// <summary>
        /// For use with <see cref="Changed"/> event. Specifies the Operation field.
        /// </summary>
        public const long SfOperation = 0x8;
        /// <summary>
        /// For use with <see cref="Changed"/> event. Specifies the Width field.
        /// </summary>
        public const long SfWidth = 0x10;
        /// <summary>
        /// For use with <see cref="Changed"/> event. Specifies the Height field.
        /// </summary>
        public const long SfHeight = 0x20;
        /// <summary>
        /// For use with <see cref="Changed"/> event. Specifies the OriginX field.
        /// </summary>
        public const long SfOriginX = 0x40;
        /// <summary>
        /// For use with <see cref="Changed"/> event. Specifies the OriginY field.
        /// </summary>
        public const long SfOriginY = 0x80;
        #endregion Member Flags
        #endregion Scalar Members
        
        private class InteropSupport
        {
            /// <summary>
            /// The callback receives native instance data for the sender and the event arguments.
            /// These are converted to managed objects before being raised.
            /// </summary>
            public delegate void IPOneImageGreyMorphologyChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            
            /// <summary>
            /// All entry points share one native library. Each returns an InstanceData status that
            /// callers must pass to ThrowIfError.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Construct_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Construct_(out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_Elements")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_Elements(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_Height")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_Height(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_Operation")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_Operation(IntPtr instance, out IPOneImageMorphologyOperationConstants _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_OperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_OperatorName(IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_OriginX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_OriginX(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_OriginY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_OriginY(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_Width")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_Width(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Set_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Set_Operation")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Set_Operation(IntPtr instance, IPOneImageMorphologyOperationConstants newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Set_OperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Set_OperatorName(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Set_OriginX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Set_OriginX(IntPtr instance, int newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Set_OriginY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Set_OriginY(IntPtr instance, int newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(IntPtr instance, IntPtr inputImage, RegionModeConstants regionMode, IntPtr region, out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_ResumeAndRaiseChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_SuspendChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_ToString_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_ToString_(IntPtr instance, out IntPtr _OutResult_);
            /// <summary>
            /// These getters expose the native values of the change flags. The managed constants
            /// below are expected to match them: 0x1, 0x2, 0x4 through 0x80, one bit per field.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Member_Get_SfEnabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Member_Get_SfEnabled(out Int64 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Member_Get_SfOperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Member_Get_SfOperatorName(out Int64 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Member_Get_SfElements")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Member_Get_SfElements(out Int64 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Member_Get_SfOperation")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Member_Get_SfOperation(out Int64 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Member_Get_SfWidth")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Member_Get_SfWidth(out Int64 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Member_Get_SfHeight")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Member_Get_SfHeight(out Int64 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Member_Get_SfOriginX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Member_Get_SfOriginX(out Int64 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_Member_Get_SfOriginY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_Member_Get_SfOriginY(out Int64 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, IPOneImageGreyMorphologyChangedEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageGreyMorphology_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            
            #region EventHandler subscribe helpers
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                public ChangedEvent() {
                    // The delegate is stored in a field so that it lives as long as this handler
                    // object. A delegate held only by native code could be collected while native
                    // code still calls it.
                    callback = (sender,arg0) => {
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }
                IPOneImageGreyMorphologyChangedEventCallback callback;
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
                    // Errors from native subscribe are thrown, so a failed subscription is
                    // reported to the caller adding the handler.
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                    // Uses the same owner handle and subscriber id that were given at subscribe
                    // time.
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            #endregion EventHandler subscribe helpers
        }
        #endregion Inline Members
    }
    #endregion IPOneImageGreyMorphology
}
