/*
 * Wraps a natively implemented image operator that convolves an image with separate X and Y
 * integer kernels and exposes its sample values, kernel sizes, kernel entries, name and enabled
 * flag. The public class holds an interop handle to the native instance. Each property, method and
 * event accessor first treats a null Handle as disposed, then forwards to a P/Invoke entry point
 * in the nested InteropSupport class, and turns the returned status into an exception through
 * ThrowIfError. Native results come back through out parameters and are converted to managed
 * strings or wrapper objects. Change notifications travel from native code through a callback
 * delegate held by InteropSupport.ChangedEvent.
 */
namespace MivaNix.ImageProcessing
{
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt.Interop;

    /// <summary>
    /// Sealed wrapper whose whole state is the interop handle, so copying a reference shares the
    /// same native operator and all its settings.
    /// </summary>
    public sealed class IPOneImageSampleConvolve : MivaNix.ChangedEventShareableBase, MivaNix.ImageProcessing.IIPOneImageOperator
    {
        /// <summary>Handle to interop instance. Must be used in interop calls. Owned by IPOneImageSampleConvolve.</summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Exposes the wrapped handle to the base class and the extension helpers; every member
        /// below checks this value for null before any native call.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Creates a fresh native operator and takes its handle.
        /// </summary>
        public IPOneImageSampleConvolve()
        {
            {
                InstanceData result;
                // The native factory reports status through its return value and hands back the
                // new instance through the out parameter.
                var error = InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_Construct_(out result);
                // Throwing here, before the handle is wrapped, leaves no half-built wrapper behind
                // when native construction fails.
                error.ThrowIfError();
                _interopHandle = new InteropHandle(result);
            }
        }

        /// <summary>
        /// Wraps a handle that already exists, with no native construction call; a null handle here
        /// makes every later member throw ObjectDisposedException.
        /// </summary>
        internal IPOneImageSampleConvolve(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// The Sf constants are distinct powers of two (1 through 128), so each occupies one bit
        /// and they can be combined with bitwise OR; for example SfSampleX | SfSampleY is 4 | 8 =
        /// 12.
        /// </summary>
        public const Int64 SfEnabled = 1;

        public const Int64 SfOperatorName = 2;

        public const Int64 SfSampleX = 4;

        public const Int64 SfSampleY = 8;

        public const Int64 SfKernelXSize = 16;

        public const Int64 SfKernelYSize = 32;

        public const Int64 SfGetKernelXValue = 64;

        public const Int64 SfGetKernelYValue = 128;

        /// <summary>
        /// Event subscription is delegated to EventManager keyed by the handle, which keeps the
        /// native subscription in step with the managed delegates.
        /// </summary>
        public override event EventHandler<MivaNix.ChangedEventArgs> Changed
        {
            add
            {
                if (Handle == null) throw new ObjectDisposedException("Handle");
                // InteropSupport.ChangedEvent is the handler type EventManager uses to register
                // the native callback for this instance.
                EventManager.Subscribe<MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }

            remove
            {
                if (Handle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <summary>
        /// Each property read calls a native getter that fills an out value, checks the returned
        /// status, and only then returns the value, so a failed read throws rather than returning a
        /// default.
        /// </summary>
        public bool Enabled
        {
            get
            {
                if (Handle == null) throw new ObjectDisposedException("Handle");
                bool result;
                // The matching import marshals the native result as a one-byte boolean, as set by
                // the I1 attribute.
                var error = InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_Get_Enabled(this.ToHandle(), out result);
                error.ThrowIfError();
                return result;
            }

            set
            {
                if (Handle == null) throw new ObjectDisposedException("Handle");
                // Setters pass the new value straight through; any rejection by the native side
                // surfaces as the exception thrown by ThrowIfError.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_Set_Enabled(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Kernel size along X; GetKernelXValue and SetKernelXValue take an index into this kernel,
        /// and out-of-range indices are left to native code to report through the status.
        /// </summary>
        public Int32 KernelXSize
        {
            get
            {
                if (Handle == null) throw new ObjectDisposedException("Handle");
                Int32 result;
                var error = InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_Get_KernelXSize(this.ToHandle(), out result);
                error.ThrowIfError();
                return result;
            }

            set
            {
                if (Handle == null) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_Set_KernelXSize(this.ToHandle(), value).ThrowIfError();
            }
        }

        public Int32 KernelYSize
        {
            get
            {
                if (Handle == null) throw new ObjectDisposedException("Handle");
                Int32 result;
                var error = InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_Get_KernelYSize(this.ToHandle(), out result);
                error.ThrowIfError();
                return result;
            }

            set
            {
                if (Handle == null) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_Set_KernelYSize(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// The name crosses the boundary as a native string pointer on read and as a UTF-8 string
        /// on write.
        /// </summary>
        public string OperatorName
        {
            get
            {
                if (Handle == null) throw new ObjectDisposedException("Handle");
                IntPtr result;
                var error = InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_Get_OperatorName(this.ToHandle(), out result);
                error.ThrowIfError();
                // The status is checked before GetString, so the pointer is never converted when
                // the call failed.
                return result.GetString();
            }

            set
            {
                if (Handle == null) throw new ObjectDisposedException("Handle");
                // The import declares this parameter as LPUTF8Str, so the runtime converts the
                // managed string to UTF-8 for the call.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_Set_OperatorName(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// SampleX and SampleY are read and written as doubles, independently of the integer kernel
        /// sizes.
        /// </summary>
        public double SampleX
        {
            get
            {
                if (Handle == null) throw new ObjectDisposedException("Handle");
                double result;
                var error = InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_Get_SampleX(this.ToHandle(), out result);
                error.ThrowIfError();
                return result;
            }

            set
            {
                if (Handle == null) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_Set_SampleX(this.ToHandle(), value).ThrowIfError();
            }
        }

        public double SampleY
        {
            get
            {
                if (Handle == null) throw new ObjectDisposedException("Handle");
                double result;
                var error = InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_Get_SampleY(this.ToHandle(), out result);
                error.ThrowIfError();
                return result;
            }

            set
            {
                if (Handle == null) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_Set_SampleY(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only value fetched from the native instance; it changes only through
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent on the native side.
        /// </summary>
        public override Int32 ChangedEventSuspended
        {
            get
            {
                if (Handle == null) throw new ObjectDisposedException("Handle");
                Int32 result;
                var error = InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_Get_ChangedEventSuspended(this.ToHandle(), out result);
                error.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        /// Runs the operator on one input image within a region and returns a new image wrapper
        /// built from the native result.
        /// </summary>
        public MivaNix.IImage Execute(MivaNix.IImage inputImage, MivaNix.RegionModeConstants regionMode, MivaNix.IRegion region)
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            InstanceData result;
            // The input image and region are passed as their native handles together with the
            // region mode value, and the output instance comes back through the out parameter.
            var error = InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(this.ToHandle(), inputImage.ToHandle(), regionMode, region.ToHandle(), out result);
            error.ThrowIfError();
            // GetObject turns the returned native instance data into the managed IImage object
            // handed to the caller.
            return result.GetObject<MivaNix.IImage>();
        }

        /// <summary>
        /// Reads one integer entry of the X kernel at the given index.
        /// </summary>
        public int GetKernelXValue(Int32 index)
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            Int32 result;
            var error = InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_GetKernelXValue_0_int32_tconst_(this.ToHandle(), index, out result);
            error.ThrowIfError();
            return result;
        }

        public int GetKernelYValue(Int32 index)
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            Int32 result;
            var error = InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_GetKernelYValue_0_int32_tconst_(this.ToHandle(), index, out result);
            error.ThrowIfError();
            return result;
        }

        /// <summary>
        /// Forwards both sample values to native code in a single call, unlike setting SampleX and
        /// SampleY one at a time.
        /// </summary>
        public void SetGaussSample(double sampleX, double sampleY)
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_SetGaussSample_0_double_1_double(this.ToHandle(), sampleX, sampleY).ThrowIfError();
        }

        /// <summary>
        /// Forwards both sigma values to native code in a single call.
        /// </summary>
        public void SetGaussSigma(double sigmaX, double sigmaY)
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_SetGaussSigma_0_double_1_double(this.ToHandle(), sigmaX, sigmaY).ThrowIfError();
        }

        /// <summary>
        /// Writes one integer entry of the X kernel; the index and value go to native code
        /// unchanged.
        /// </summary>
        public void SetKernelXValue(Int32 index, Int32 newValue)
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_SetKernelXValue_0_int32_t_1_int32_t(this.ToHandle(), index, newValue).ThrowIfError();
        }

        public void SetKernelYValue(Int32 index, Int32 newValue)
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_SetKernelYValue_0_int32_t_1_int32_t(this.ToHandle(), index, newValue).ThrowIfError();
        }

        /// <summary>
        /// Forwards to the native resume call, which pairs with SuspendChangedEvent.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_ResumeAndRaiseChangedEvent_(this.ToHandle()).ThrowIfError();
        }

        /// <summary>
        /// Forwards to the native suspend call; ChangedEventSuspended reports the resulting native
        /// value.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_SuspendChangedEvent_(this.ToHandle()).ThrowIfError();
        }

        /// <summary>
        /// Fetches native type metadata and wraps it as a managed TypeMeta object.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            InstanceData result;
            var error = InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_GetTypeMeta_const_(this.ToHandle(), out result);
            error.ThrowIfError();
            return result.GetObject<MivaNix.Meta.TypeMeta>();
        }

        /// <summary>
        /// The text comes from native code, so ToString on a wrapper with a null Handle throws
        /// instead of returning a default string.
        /// </summary>
        public override String ToString()
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            IntPtr result;
            var error = InteropSupport.MivaNix_ImageProcessing_IPOneImageSampleConvolve_ToString_(this.ToHandle(), out result);
            error.ThrowIfError();
            return result.GetString();
        }

        /// <summary>
        /// The hash depends only on the native address, so wrappers over the same handle hash
        /// alike.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            // Throws ObjectDisposedException when Handle is null, so hashing or comparing a
            // wrapper without a handle fails.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Groups every native entry point and the event plumbing; each import returns InstanceData
        /// that the callers treat as a status checked by ThrowIfError.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// One library name shared by all imports, so each call resolves against the same
            /// native module.
            /// </summary>
            private const string NativeLibrary = "MivaNix.ImageProcessing.ffi.dll";

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Construct_(out InstanceData _OutResult_);

            /// <summary>
            /// The I1 attribute on the out bool means the native side writes a single byte for the
            /// flag.
            /// </summary>
            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)]out bool _OutResult_);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Get_KernelXSize(IntPtr instance, out Int32 _OutResult_);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Get_KernelYSize(IntPtr instance, out Int32 _OutResult_);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Get_OperatorName(IntPtr instance, out IntPtr _OutResult_);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Get_SampleX(IntPtr instance, out double _OutResult_);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Get_SampleY(IntPtr instance, out double _OutResult_);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Get_ChangedEventSuspended(IntPtr instance, out Int32 _OutResult_);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)]bool newVal);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Set_KernelXSize(IntPtr instance, Int32 newVal);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Set_KernelYSize(IntPtr instance, Int32 newVal);

            /// <summary>
            /// LPUTF8Str makes the runtime encode the managed string as UTF-8 for the duration of
            /// the call.
            /// </summary>
            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Set_OperatorName(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)]String newVal);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Set_SampleX(IntPtr instance, double newVal);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Set_SampleY(IntPtr instance, double newVal);

            /// <summary>
            /// IPOneImageSampleConvolve::Execute
            /// </summary>
            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(IntPtr instance, IntPtr inputImage, RegionModeConstants regionMode, IntPtr region, out InstanceData _OutResult_);

            /// <summary>
            /// IPOneImageSampleConvolve::GetKernelXValue
            /// </summary>
            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_GetKernelXValue_0_int32_tconst_(IntPtr instance, Int32 index, out Int32 _OutResult_);

            /// <summary>
            /// IPOneImageSampleConvolve::GetKernelYValue
            /// </summary>
            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_GetKernelYValue_0_int32_tconst_(IntPtr instance, Int32 index, out Int32 _OutResult_);

            /// <summary>
            /// IPOneImageSampleConvolve::SetGaussSample
            /// </summary>
            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_SetGaussSample_0_double_1_double(IntPtr instance, double sampleX, double sampleY);

            /// <summary>
            /// IPOneImageSampleConvolve::SetGaussSigma
            /// </summary>
            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_SetGaussSigma_0_double_1_double(IntPtr instance, double sigmaX, double sigmaY);

            /// <summary>
            /// IPOneImageSampleConvolve::SetKernelXValue
            /// </summary>
            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_SetKernelXValue_0_int32_t_1_int32_t(IntPtr instance, Int32 index, Int32 newValue);

            /// <summary>
            /// IPOneImageSampleConvolve::SetKernelYValue
            /// </summary>
            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_SetKernelYValue_0_int32_t_1_int32_t(IntPtr instance, Int32 index, Int32 newValue);

            /// <summary>
            /// IPOneImageSampleConvolve::ResumeAndRaiseChangedEvent
            /// </summary>
            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_ResumeAndRaiseChangedEvent_(IntPtr instance);

            /// <summary>
            /// IPOneImageSampleConvolve::SuspendChangedEvent
            /// </summary>
            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_SuspendChangedEvent_(IntPtr instance);

            /// <summary>
            /// IPOneImageSampleConvolve::GetTypeMeta
            /// </summary>
            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// IPOneImageSampleConvolve::ToString
            /// </summary>
            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_ToString_(IntPtr instance, out IntPtr _OutResult_);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Member_Get_SfEnabled(out Int64 _OutResult_);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Member_Get_SfOperatorName(out Int64 _OutResult_);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Member_Get_SfSampleX(out Int64 _OutResult_);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Member_Get_SfSampleY(out Int64 _OutResult_);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Member_Get_SfKernelXSize(out Int64 _OutResult_);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Member_Get_SfKernelYSize(out Int64 _OutResult_);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Member_Get_SfGetKernelXValue(out Int64 _OutResult_);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_Member_Get_SfGetKernelYValue(out Int64 _OutResult_);

            /// <summary>
            /// Registers a callback for one subscriber id on a native instance; the release pointer
            /// is passed through to native code untouched.
            /// </summary>
            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, IPOneImageSampleConvolveChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport(NativeLibrary)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageSampleConvolve_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Callback shape native code invokes on change, passing the sender and the event
            /// argument as instance data.
            /// </summary>
            public delegate void IPOneImageSampleConvolveChangedEventCallback(InstanceData sender, [Out]InstanceData arg0);

            /// <summary>
            /// Bridges native change notifications to managed subscribers through the
            /// InteropEventHandler base class.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<MivaNix.ChangedEventArgs>
            {
                /// <summary>
                /// Keeping the delegate in a field keeps it reachable for as long as this handler
                /// object lives, so the garbage collector cannot reclaim it while native code may
                /// still call it.
                /// </summary>
                IPOneImageSampleConvolveChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Built once per handler object, so the same delegate is passed on every
                    // Subscribe call from this object.
                    callback = (InstanceData sender, InstanceData arg0) => {
                        // Converts the native sender and argument into managed objects before
                        // raising, so subscribers receive ordinary .NET values.
                        Raise(sender.GetObject<object>(), arg0.GetObject<MivaNix.ChangedEventArgs>());
                    };
                }

                /// <summary>
                /// Called by the base class with the event source pointer and subscriber id; a
                /// native failure is thrown immediately.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_ImageProcessing_IPOneImageSampleConvolve_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Removes the native registration for this subscriber id, throwing on a native
                /// failure.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_ImageProcessing_IPOneImageSampleConvolve_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }

        /// <summary>
        /// Two null references compare equal; a null left operand against a non-null right one is
        /// unequal.
        /// </summary>
        public static bool operator ==(IPOneImageSampleConvolve a, IPOneImageSampleConvolve b)
        {
            if (((object)a) == null) return ((object)b) == null;

            // When b is null, Equals returns false, because the type pattern never matches null.
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of == so the two operators always agree.
        /// </summary>
        public static bool operator !=(IPOneImageSampleConvolve a, IPOneImageSampleConvolve b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Comparing against another wrapper calls its GetHashCode and reads its Handle, so a
        /// wrapper with a null Handle causes an exception instead of a false result.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is IPOneImageSampleConvolve other)) return false;
            // Equality compares hash codes and native addresses. For another instance of this
            // type, that hash is the hash of the native handle address, so two wrappers over the
            // same handle count as equal. Any other object is unequal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
    }
}
