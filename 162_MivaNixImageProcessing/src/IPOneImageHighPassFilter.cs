/*
 * Wraps a native operator object that lives in MivaNix.ImageProcessing.ffi.dll; the managed class
 * holds only an interop handle and forwards each property read, write and method call to a native
 * export. Each forwarded call follows the same path: check that the handle is not null, pass its
 * pointer from ToHandle() to the native function, turn the returned InstanceData status into an
 * exception with ThrowIfError, then convert any out value with GetString or GetObject. The native
 * object holds all state, so no property value is cached on the managed side. Change notifications
 * run from the Changed event through EventManager into the nested ChangedEvent handler, which
 * registers a native callback. Equality and hashing use the native handle address, not the
 * property values.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.ImageProcessing
{
    /// <summary>
    /// Sealed wrapper whose whole state is _interopHandle; two instances that share a native
    /// address are equal.
    /// </summary>
    public sealed class IPOneImageHighPassFilter : ChangedEventShareableBase, IIPOneImageOperator, IChangedEvent, IObject
    {
        #region Factory Methods

        /// <summary>
        /// Creates a new native object. The native status is checked before the handle is wrapped,
        /// so if construction fails an exception is thrown and no InteropHandle is ever created
        /// around _OutResult_.
        /// </summary>
        public IPOneImageHighPassFilter()
        {
            // The return value is the call's status; the new native instance comes back separately
            // through the out parameter.
            InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Construct_(out InstanceData _OutResult_);
            instanceData.ThrowIfError();
            // From here on the wrapper refers to this native object; every later call passes its
            // pointer back to the DLL.
            _interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Adopts a handle that already exists, such as one returned by another native call,
        /// without calling Construct, so no second native object is created.
        /// </summary>
        internal IPOneImageHighPassFilter(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        #endregion Factory Methods

        #region Properties

        /// <summary>
        /// Read and written on the native object on each access; the value is not kept in the
        /// managed wrapper.
        /// </summary>
        public bool Enabled
        {
            get
            {
                // A null handle is treated as disposed. The check runs before ToHandle() so that
                // no null pointer is sent to native code.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                // The native function reports failure through the returned InstanceData and writes
                // the value to result; ThrowIfError must run before result is used, because result
                // carries no meaning after a failed call.
                InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_Enabled(this.ToHandle(), out bool result);
                instanceData.ThrowIfError();
                return result;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                // Setters return no value, so the status is checked inline; a value the native
                // side rejects shows up here as an exception thrown by ThrowIfError.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_Enabled(this.ToHandle(), value).ThrowIfError();
            }
        }


        /// <summary>
        /// Kernel height in the native object; this wrapper applies no range check, so any int
        /// reaches the native setter unchanged.
        /// </summary>
        public int KernelHeight
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_KernelHeight(this.ToHandle(), out int result);
                instanceData.ThrowIfError();
                return result;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_KernelHeight(this.ToHandle(), value).ThrowIfError();
            }
        }


        /// <summary>
        /// Same pattern as KernelHeight: a plain int forwarded to the native getter and setter with
        /// no managed validation.
        /// </summary>
        public int KernelWidth
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_KernelWidth(this.ToHandle(), out int result);
                instanceData.ThrowIfError();
                return result;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_KernelWidth(this.ToHandle(), value).ThrowIfError();
            }
        }


        /// <summary>
        /// The getter receives a native string pointer and converts it with GetString; the setter
        /// sends the managed string as UTF-8, as declared on the import.
        /// </summary>
        public String OperatorName
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_OperatorName(this.ToHandle(), out IntPtr result);
                instanceData.ThrowIfError();
                // The IntPtr is only valid as the native side produced it; GetString turns it into
                // a managed string before it is returned.
                return result.GetString();
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_OperatorName(this.ToHandle(), value).ThrowIfError();
            }
        }


        /// <summary>
        /// The enum crosses the boundary as its underlying integer value, so managed and native
        /// definitions of IPOneImageHighPassFilterProcessingModeConstants must agree.
        /// </summary>
        public IPOneImageHighPassFilterProcessingModeConstants ProcessingMode
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_ProcessingMode(this.ToHandle(), out IPOneImageHighPassFilterProcessingModeConstants result);
                instanceData.ThrowIfError();
                return result;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_ProcessingMode(this.ToHandle(), value).ThrowIfError();
            }
        }


        /// <summary>
        /// Read-only here: no setter is declared, so the value is whatever the native object
        /// reports, for example after other properties change.
        /// </summary>
        public double SigmaX
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_SigmaX(this.ToHandle(), out double result);
                instanceData.ThrowIfError();
                return result;
            }
        }


        /// <summary>
        /// Read-only counterpart of SigmaX for the Y direction, fetched from native code on each
        /// read.
        /// </summary>
        public double SigmaY
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_SigmaY(this.ToHandle(), out double result);
                instanceData.ThrowIfError();
                return result;
            }
        }


        /// <summary>
        /// Int forwarded to and from the native object with no managed range check.
        /// </summary>
        public int SmoothnessX
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_SmoothnessX(this.ToHandle(), out int result);
                instanceData.ThrowIfError();
                return result;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_SmoothnessX(this.ToHandle(), value).ThrowIfError();
            }
        }


        /// <summary>
        /// Same as SmoothnessX for the Y direction.
        /// </summary>
        public int SmoothnessY
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_SmoothnessY(this.ToHandle(), out int result);
                instanceData.ThrowIfError();
                return result;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_SmoothnessY(this.ToHandle(), value).ThrowIfError();
            }
        }


        /// <summary>
        /// Overrides the base member with a value read from the native object, so it reflects calls
        /// to SuspendChangedEvent and ResumeAndRaiseChangedEvent made through any wrapper of the
        /// same native instance.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_ChangedEventSuspended(this.ToHandle(), out int result);
                instanceData.ThrowIfError();
                return result;
            }
        }


        #endregion Properties

        #region Methods

        /// <summary>
        /// Runs the operator natively on inputImage, limited by regionMode and region, and returns
        /// the image the native side produced as a new IImage wrapper.
        /// </summary>
        public IImage Execute(IImage inputImage, RegionModeConstants regionMode, IRegion region)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            // All three arguments cross as native handles or enum values; the managed image and
            // region are not copied by this wrapper.
            InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(this.ToHandle(), inputImage.ToHandle(), regionMode, region.ToHandle(), out InstanceData _OutResult_);
            instanceData.ThrowIfError();
            // The result arrives as InstanceData and is turned into a managed object only after
            // the status has been checked.
            return _OutResult_.GetObject<IImage>();
        }


        /// <summary>
        /// Forwards to native code; whether a Changed event fires is decided there, and any
        /// subscriber receives it through the ChangedEvent callback.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_ResumeAndRaiseChangedEvent_(this.ToHandle()).ThrowIfError();
        }


        /// <summary>
        /// Forwards the suspend request to the native object; ChangedEventSuspended can be read
        /// afterwards to see the native state.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_SuspendChangedEvent_(this.ToHandle()).ThrowIfError();
        }


        /// <summary>
        /// Type metadata is built natively and wrapped through GetObject&lt;TypeMeta&gt;, not taken
        /// from managed reflection.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_GetTypeMeta_const_(this.ToHandle(), out InstanceData _OutResult_);
            instanceData.ThrowIfError();
            return _OutResult_.GetObject<TypeMeta>();
        }


        /// <summary>
        /// Returns the text the native object produces, not the managed type name; a null handle
        /// throws here instead of falling back to the base ToString.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_ToString_(this.ToHandle(), out IntPtr result);
            instanceData.ThrowIfError();
            return result.GetString();
        }
        #endregion Methods

        #region Operators

        /// <summary>
        /// Hashes the native address, so wrappers around the same native object hash alike. A null
        /// handle throws rather than returning a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Any other type, or null, gives false because the pattern match fails. When both are
        /// wrappers, GetHashCode runs on each, so a wrapper with a null handle throws
        /// ObjectDisposedException instead of returning false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is IPOneImageHighPassFilter other))
                return false;

            // Equality compares native handle addresses, so two wrappers around the same native
            // object compare equal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Null-safe: two nulls give true, a null on the left and a wrapper on the right gives
        /// false, and otherwise Equals decides, which returns false for a null b.
        /// </summary>
        public static bool operator ==(IPOneImageHighPassFilter a, IPOneImageHighPassFilter b)
        {
            return a is null ? b is null : a.Equals(b);
        }

        /// <summary>
        /// Defined through == so the two operators always agree.
        /// </summary>
        public static bool operator !=(IPOneImageHighPassFilter a, IPOneImageHighPassFilter b)
        {
            return !(a == b);
        }

        #endregion Operators

        #region Members

        /// <summary>
        /// Each constant is a distinct power of two, one per property, so the values can be
        /// combined with bitwise OR without overlap; for example SfSigmaX | SfSigmaY is 16 | 32 =
        /// 48, and testing 48 &amp; SfSigmaX gives 16, which is non-zero.
        /// </summary>
        public const long SfEnabled = 1L;
        public const long SfOperatorName = 2L;
        public const long SfSmoothnessX = 4L;
        public const long SfSmoothnessY = 8L;
        public const long SfSigmaX = 16L;
        public const long SfSigmaY = 32L;
        public const long SfProcessingMode = 64L;
        public const long SfKernelWidth = 128L;
        public const long SfKernelHeight = 256L;

        #endregion Members

        #region Event Registration

        /// <summary>
        /// Subscriptions are managed by EventManager, keyed by the native handle, instead of a
        /// managed delegate field, so handlers are invoked from native callbacks.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                // The second type argument names the nested ChangedEvent class, which performs the
                // native subscribe and converts callback arguments into ChangedEventArgs.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                // Removes value using the same handle and key as the add accessor; a mismatch
                // would leave the registration in place.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        #endregion Event Registration

        /// <summary>
        /// Returns the raw field without a disposed check, so callers such as GetHashCode and the
        /// event accessors can see null and decide for themselves.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Sole link to the native object; each member except the operators, Equals and Handle
        /// treats null here as disposed.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// P/Invoke declarations for the DLL; each export returns an InstanceData status, and
        /// results come back through out parameters.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The native constructor takes no settings; all configuration is applied afterwards
            /// through the setters.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Construct_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Construct_(out InstanceData _OutResult_);

            /// <summary>
            /// I1 marshals the bool as one byte, matching the native value's size; the default
            /// four-byte marshaling would not match it.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_KernelHeight")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_KernelHeight(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_KernelWidth")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_KernelWidth(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_OperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_OperatorName(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_ProcessingMode")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_ProcessingMode(IntPtr instance, out IPOneImageHighPassFilterProcessingModeConstants _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_SigmaX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_SigmaX(IntPtr instance, out double _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_SigmaY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_SigmaY(IntPtr instance, out double _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_SmoothnessX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_SmoothnessX(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_SmoothnessY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_SmoothnessY(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)]bool newVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_KernelHeight")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_KernelHeight(IntPtr instance, int newVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_KernelWidth")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_KernelWidth(IntPtr instance, int newVal);

            /// <summary>
            /// LPUTF8Str converts the managed string to a null-terminated UTF-8 buffer for the
            /// duration of the call.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_OperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_OperatorName(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)]string newVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_ProcessingMode")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_ProcessingMode(IntPtr instance, IPOneImageHighPassFilterProcessingModeConstants newVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_SmoothnessX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_SmoothnessX(IntPtr instance, int newVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_SmoothnessY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Set_SmoothnessY(IntPtr instance, int newVal);

            /// <summary>
            /// Argument order must match the native signature: instance, image, region mode,
            /// region, then the out result.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(IntPtr instance, IntPtr inputImage, RegionModeConstants regionMode, IntPtr region, out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_ToString_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_ToString_(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfEnabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfEnabled(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfOperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfOperatorName(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfSmoothnessX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfSmoothnessX(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfSmoothnessY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfSmoothnessY(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfSigmaX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfSigmaX(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfSigmaY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfSigmaY(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfProcessingMode")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfProcessingMode(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfKernelWidth")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfKernelWidth(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfKernelHeight")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_Member_Get_SfKernelHeight(out long _OutResult_);

            /// <summary>
            /// releaseGCHandle is passed through from the managed event infrastructure along with
            /// the callback and subscriber id.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, IPOneImageHighPassFilterChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageHighPassFilter_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageHighPassFilter_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            /// <summary>
            /// Signature the native side invokes; both arguments arrive as InstanceData and are
            /// converted into managed objects by the handler.
            /// </summary>
            public delegate void IPOneImageHighPassFilterChangedEventCallback(InstanceData sender, [Out]InstanceData arg0);
            /// <summary>
            /// Bridges one managed subscription to the native event: Subscribe and Unsubscribe call
            /// the native exports, and the callback turns native arguments into a managed Raise.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Kept in a field so the delegate stays reachable while this handler exists; a
                /// delegate passed to native code can be collected if nothing managed references
                /// it.
                /// </summary>
                private IPOneImageHighPassFilterChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Built once per handler instance, so the same delegate is handed to native
                    // code on Subscribe.
                    callback = (sender, arg0) =>
                    {
                        // The sender is converted as a plain object and the argument as
                        // ChangedEventArgs before subscribers are notified.
                        Raise
                        (
                            sender.GetObject<object>(),
                            arg0.GetObject<ChangedEventArgs>()
                        );
                    };
                }

                /// <summary>
                /// The status from the native subscribe is checked, so a failed registration throws
                /// instead of leaving a handler that never fires.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Uses the subscriber id given at subscribe time; a failing native unsubscribe
                /// throws through ThrowIfError.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageHighPassFilter_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
    }
}
