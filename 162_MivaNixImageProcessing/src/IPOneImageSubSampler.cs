// DO NOT MODIFY
// WARNING: Changes to this file may cause incorrect behavior and will be lost if
// the code is regenerated.

namespace MivaNix.ImageProcessing {
    /// <summary>
    /// Sealed wrapper that keeps no settings of its own in managed memory: each property, event and
    /// method forwards to a native instance through the handle in _interopHandle. Every native call
    /// returns an InstanceData status that is checked with ThrowIfError before any out value is
    /// used.
    /// </summary>
    public sealed class IPOneImageSubSampler: ChangedEventShareableBase, IIPOneImageOperator
    {
        /// <summary>
        /// The only state held on the managed side. Every member except the constructors and the
        /// equality operators checks it for null first and throws ObjectDisposedException, so no
        /// native call is made without an instance to act on.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

        /// <summary>
        /// Creates a new native instance. The native call reports its status in the return value
        /// and the new instance in the out parameter, so the two are kept apart.
        /// </summary>
        public IPOneImageSubSampler() {
            Cognex.Rbbt.Interop.InstanceData _OutResult_ = default;
            Cognex.Rbbt.Interop.InstanceData _Instance_ = default;
            _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_Construct_(out _OutResult_);
            // The status is checked before the out value is wrapped, so a failed construction
            // throws instead of producing a wrapper around an unset result.
            _Instance_.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Wraps a native instance that already exists, without calling the native constructor. The
        /// handle is stored as given; if it is null, every later member throws
        /// ObjectDisposedException.
        /// </summary>
        internal IPOneImageSubSampler(Cognex.Rbbt.Interop.InteropHandle handle) {
            _interopHandle = handle;
        }

        /// <summary>
        /// The five constants are distinct single-bit values (1, 2, 4, 8, 16), so they can be
        /// combined with bitwise OR without overlap; for example SfSampleX | SfSampleY is 4 + 8 =
        /// 12, and testing 12 &amp; SfSampleY gives 8, which is non-zero.
        /// </summary>
        public const long SfEnabled = 1;
        
        public const long SfOperatorName = 2;
        
        public const long SfSampleX = 4;
        
        public const long SfSampleY = 8;
        
        public const long SfSpatialAverage = 16;

        /// <summary>
        /// No managed delegate list backs this event. Subscribers are registered with the interop
        /// EventManager against this instance's handle, and InteropSupport.ChangedEvent is the
        /// handler type that connects the native callback to them.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Both accessors pass the same 0, so a removal addresses the same event that the
                // subscription registered on.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }

            remove
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <summary>
        /// The bool crosses the boundary as a single byte (see the I1 marshalling in
        /// InteropSupport). The value is read from and written to the native instance on every
        /// access, so there is no cached copy to fall out of step.
        /// </summary>
        public bool Enabled {
            get {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                bool _OutResult_ = default;
                Cognex.Rbbt.Interop.InstanceData _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _Instance_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _Instance_.ThrowIfError();
            }
        }

        /// <summary>
        /// The getter receives a native pointer and turns it into a managed string through
        /// Conversion.GetString. The setter sends the managed string as null-terminated UTF-8.
        /// </summary>
        public string OperatorName {
            get {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                System.IntPtr _OutResult_ = default;
                Cognex.Rbbt.Interop.InstanceData _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_Get_OperatorName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _Instance_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
            }
            set {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_Set_OperatorName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _Instance_.ThrowIfError();
            }
        }

        /// <summary>
        /// Passed straight through as an int with no range check here. Zero, negative or large
        /// values all reach the native setter, and any rejection comes back only through the status
        /// that ThrowIfError checks.
        /// </summary>
        public int SampleX {
            get {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                int _OutResult_ = default;
                Cognex.Rbbt.Interop.InstanceData _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_Get_SampleX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _Instance_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_Set_SampleX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _Instance_.ThrowIfError();
            }
        }

        /// <summary>
        /// Same pass-through as SampleX. The two axes are independent, so setting one leaves the
        /// other unchanged on the managed side.
        /// </summary>
        public int SampleY {
            get {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                int _OutResult_ = default;
                Cognex.Rbbt.Interop.InstanceData _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_Get_SampleY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _Instance_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_Set_SampleY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _Instance_.ThrowIfError();
            }
        }

        /// <summary>
        /// Bool setting forwarded to the native instance with the same one-byte marshalling as
        /// Enabled.
        /// </summary>
        public bool SpatialAverage {
            get {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                bool _OutResult_ = default;
                Cognex.Rbbt.Interop.InstanceData _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_Get_SpatialAverage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _Instance_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_Set_SpatialAverage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _Instance_.ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only, and the value comes from the native instance each time. No managed counter
        /// tracks calls to SuspendChangedEvent or ResumeAndRaiseChangedEvent, so this getter is the
        /// only way to see that state from here.
        /// </summary>
        public override int ChangedEventSuspended {
            get {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                int _OutResult_ = default;
                Cognex.Rbbt.Interop.InstanceData _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _Instance_.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Runs the native operation on the handles of inputImage and region, passes regionMode by
        /// value, and converts the native result into a managed IImage. The input arguments are
        /// passed as handles, so the native side works on the instances they wrap.
        /// </summary>
        public IImage Execute(IImage inputImage, RegionModeConstants regionMode, IRegion region) {
            if (this._interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _OutResult_ = default;
            Cognex.Rbbt.Interop.InstanceData _Instance_ = default;
            _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), regionMode, Cognex.Rbbt.Interop.Conversion.ToHandle(region), out _OutResult_);
            // The status is checked before the out InstanceData is converted, so a failed
            // execution throws instead of returning an object built from an unset result.
            _Instance_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(_OutResult_);
        }

        /// <summary>
        /// Forwards to native with no managed bookkeeping. Any subscriber notification it triggers
        /// arrives through the ChangedEvent callback path set up in the Changed accessors.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent() {
            if (this._interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _Instance_.ThrowIfError();
        }

        /// <summary>
        /// Forwards to native only. The effect can be observed afterwards through
        /// ChangedEventSuspended.
        /// </summary>
        public override void SuspendChangedEvent() {
            if (this._interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _Instance_.ThrowIfError();
        }

        /// <summary>
        /// Type metadata is produced by the native instance and wrapped as a managed TypeMeta
        /// through Conversion.GetObject.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta() {
            if (this._interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _OutResult_ = default;
            Cognex.Rbbt.Interop.InstanceData _Instance_ = default;
            _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Instance_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        /// <summary>
        /// Overrides the default object text with the string the native instance reports, converted
        /// from a native pointer the same way as OperatorName.
        /// </summary>
        public override string ToString() {
            if (this._interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            System.IntPtr _OutResult_ = default;
            Cognex.Rbbt.Interop.InstanceData _Instance_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageSubSampler_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Instance_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }


        /// <summary>
        /// Hashes the native address rather than the managed reference, so two wrappers around the
        /// same address get the same hash code, which keeps it consistent with Equals. It throws
        /// ObjectDisposedException when there is no handle instead of returning a value.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is IPOneImageSubSampler other))
            {
                return false;
            }
            // Another IPOneImageSubSampler over the same native address counts as equal, so
            // equality follows the native address rather than the managed reference. If obj has no
            // handle, its GetHashCode throws here.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Null handling happens here because Equals cannot be called on a null left side. Two
        /// nulls are equal; a null and a non-null are not.
        /// </summary>
        public static bool operator ==(IPOneImageSubSampler a, IPOneImageSubSampler b)
        {
            if (a is null)
            {
                return b is null;
            }
            // When a is not null and b is null, the type pattern in Equals fails and the result is
            // false. When both wrap the same native address, the result is true even if they are
            // different managed objects, for example two wrappers made through the internal
            // constructor from handles with equal addresses.
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the exact negation of ==, so both operators follow the same address-based
        /// rule, including the null cases.
        /// </summary>
        public static bool operator !=(IPOneImageSubSampler a, IPOneImageSubSampler b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Private holder for the native entry points and the event bridge. Every import returns an
        /// InstanceData status, and results come back through out parameters, which lets the
        /// calling member check the status before it reads the result.
        /// </summary>
        private class InteropSupport
        {
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Construct_([System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Member_Get_SfEnabled([System.Runtime.InteropServices.Out()] out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Member_Get_SfOperatorName([System.Runtime.InteropServices.Out()] out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Member_Get_SfSampleX([System.Runtime.InteropServices.Out()] out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Member_Get_SfSampleY([System.Runtime.InteropServices.Out()] out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Member_Get_SfSpatialAverage([System.Runtime.InteropServices.Out()] out long _OutResult_);

            /// <summary>
            /// Registers a managed callback with the native event source under a subscriber id. The
            /// releaseGCHandle pointer is forwarded unchanged from the event handler base.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, IPOneImageSubSamplerChangedEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            /// <summary>
            /// Signature of the function the native side calls back. Both the sender and the event
            /// argument arrive as InstanceData and are converted to managed objects before
            /// subscribers see them.
            /// </summary>
            public delegate void IPOneImageSubSamplerChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg0);

            /// <summary>
            /// Bridges native change notifications to managed subscribers: the native callback is
            /// translated into a call to Raise on the InteropEventHandler base.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field ties its lifetime to this handler object. A
                /// delegate passed to native code must stay reachable for as long as the native
                /// side may call it.
                /// </summary>
                IPOneImageSubSamplerChangedEventCallback callback;

                public ChangedEvent()
                {
                    // The callback is built once per handler, and the same delegate instance is
                    // handed to the native side on each subscription.
                    callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                }

                /// <summary>
                /// Supplies the native subscription call to the InteropEventHandler base, passing
                /// the stored callback field rather than a new lambda so that the delegate given to
                /// native code is the one this object keeps alive.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    var _Instance_ = MivaNix_ImageProcessing_IPOneImageSubSampler_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    _Instance_.ThrowIfError();
                }

                /// <summary>
                /// Removes the native registration by subscriber id only, so the id must match the
                /// one used when subscribing.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    var _Instance_ = MivaNix_ImageProcessing_IPOneImageSubSampler_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    _Instance_.ThrowIfError();
                }
            }

            /// <summary>
            /// UnmanagedType.I1 marshals the bool as one byte. The default bool marshalling uses
            /// four bytes, which would not match a one-byte native value.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Get_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Set_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Get_OperatorName(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out System.IntPtr _OutResult_);

            /// <summary>
            /// LPUTF8Str makes the runtime send the string to native code as null-terminated UTF-8.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Set_OperatorName(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Get_SampleX(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out int _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Set_SampleX(System.IntPtr instance, int newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Get_SampleY(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out int _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Set_SampleY(System.IntPtr instance, int newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Get_SpatialAverage(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Set_SpatialAverage(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Get_ChangedEventSuspended(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out int _OutResult_);

            /// <summary>
            /// The managed side passes the image and the region as handles, and the region mode as
            /// the enum value itself. The result returns as InstanceData and is converted by the
            /// caller.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(System.IntPtr instance, System.IntPtr inputImage, MivaNix.RegionModeConstants regionMode, System.IntPtr region, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_SuspendChangedEvent_(System.IntPtr instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_GetTypeMeta_const_(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Returns a native string pointer. The managed caller turns it into a string with
            /// Conversion.GetString after checking the status.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageSubSampler_ToString_(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out System.IntPtr _OutResult_);
        }
    }
}
