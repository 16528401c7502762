namespace MivaNix.Acquisition.Implementation.Internal
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/class[@name="AcqGenTLBuffers"]/*' />
    public sealed class AcqGenTLBuffers : IAcqGenTLBuffers
    {
        /// <summary>
        /// Every member below works through this handle; each guards against a null handle first
        /// and throws ObjectDisposedException.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/class[@name="AcqGenTLBuffers"]/propertygroup[@name="Handle"]/*' />
        public Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/class[@name="AcqGenTLBuffers"]/constructor[@name="AcqGenTLBuffers"]/*' />
        public AcqGenTLBuffers()
        {
            Cognex.Rbbt.Interop.InstanceData _InstanceData;
            // The native call returns error info separately from the new instance data, and that
            // error info must be checked before the instance data is wrapped.
            Cognex.Rbbt.Interop.InstanceData _errorInfo = InteropSupport.MivaNix_Acquisition_Implementation_Internal_AcqGenTLBuffers_Construct_(out _InstanceData);
            // Throwing here means no handle is created when native construction fails, so the
            // object never holds a half-built handle.
            _errorInfo.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_InstanceData);
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/class[@name="AcqGenTLBuffers"]/constructor[@name="AcqGenTLBuffers_0"]/*' />
        public AcqGenTLBuffers(
            AcqFifoBase acqFifo)
        {
            Cognex.Rbbt.Interop.InstanceData _InstanceData;
            // The FIFO is passed across as its native handle, so the native side receives the
            // underlying object and not the managed wrapper.
            Cognex.Rbbt.Interop.InstanceData _errorInfo = InteropSupport.MivaNix_Acquisition_Implementation_Internal_AcqGenTLBuffers_Construct_0_std_shared_ptr_MivaNix_Acquisition_Implementation_Internal_AcqFifoBase_(Cognex.Rbbt.Interop.Conversion.ToHandle(acqFifo), out _InstanceData);
            _errorInfo.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_InstanceData);
        }
        /// <summary>
        /// Wraps an existing native handle without a native construct call; the caller supplies a
        /// handle that has already been created.
        /// </summary>
        internal AcqGenTLBuffers(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/class[@name="AcqGenTLBuffers"]/methodgroup[@name="Get" and @class="AcqGenTLBuffers"]/method[@name="NumGenTLBuffers"]/*' />
        public int NumGenTLBuffers
        {
            get
            {
                // The null check runs before the native call so a disposed object raises
                // ObjectDisposedException instead of passing a null handle to native code.
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                System.Int32 _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _errorInfo = InteropSupport.MivaNix_Acquisition_Implementation_Internal_AcqGenTLBuffers_Get_NumGenTLBuffers(Cognex.Rbbt.Interop.Conversion.ToHandle((this)), out _OutResult_);
                // A native error is raised as an exception before the out value is returned.
                _errorInfo.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                // The setter checks the native error result the same way as the getter, so a value
                // the native side rejects raises an exception.
                InteropSupport.MivaNix_Acquisition_Implementation_Internal_AcqGenTLBuffers_Set_NumGenTLBuffers(Cognex.Rbbt.Interop.Conversion.ToHandle((this)), value)
                              .ThrowIfError();
            }
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/class[@name="AcqGenTLBuffers"]/methodgroup[@name="Methods" and @class="AcqGenTLBuffers"]/method[@name="ToString"]/*' />
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            System.IntPtr _OutResult_;
            // The native side hands back a pointer to the text, which GetString turns into a
            // managed string once the error info has been checked.
            Cognex.Rbbt.Interop.InstanceData _errorInfo = InteropSupport.MivaNix_Acquisition_Implementation_Internal_AcqGenTLBuffers_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle((this)), out _OutResult_);
            _errorInfo.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }


        /// <summary>
        /// Get the hash code. The hash code is determined based
        /// on the handle of the implementation object.
        /// </summary>
        /// <returns>The hash code of the current instance.</returns>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            // Two wrappers around the same native address produce the same hash code.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// This method determines if the given object is condireded equal
        /// to the current runtime object. Two instances are equal if
        /// if they have the same native address.
        /// </summary>
        /// <param name="obj">
        /// The object to test for equality with the current instance.
        /// </param>
        /// <returns>
        /// Whether or not the given object instance is considered equal
        /// to the current object instance.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (!(obj is AcqGenTLBuffers other))
            {
                return false;
            }

            // Equality compares native addresses, so only a wrapper at this address counts as
            // equal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Tests the equality of two objects that implement <see cref="IAcqGenTLBuffers"/>.
        /// </summary>
        /// <param name="a">One object to test for equality.</param>
        /// <param name="b">One object to test for equality.</param>
        /// <returns>True for equality, otherwise false.</returns>
        public static bool operator ==(
            AcqGenTLBuffers a,
            AcqGenTLBuffers b)
        {
            // is null avoids recursion into this operator; two nulls compare equal.
            if (a is null)
            {
                return b is null;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Tests the inequality of two objects that implement <see cref="IAcqGenTLBuffers"/>.
        /// </summary>
        /// <param name="a">One object to test for equality.</param>
        /// <param name="b">One object to test for equality.</param>
        /// <returns>True for inequality, otherwise false.</returns>
        public static bool operator !=(
            AcqGenTLBuffers a,
            AcqGenTLBuffers b)
        {
            // Defined as the negation of == so the two operators agree.
            return !(a == b);
        }

        private class InteropSupport
        {
            /// <summary>
            /// Every entry point returns error info as its result and passes real outputs back
            /// through out parameters.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_Implementation_Internal_AcqGenTLBuffers_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_Implementation_Internal_AcqGenTLBuffers_Construct_(
                out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_Implementation_Internal_AcqGenTLBuffers_Construct_0_std_shared_ptr_MivaNix_Acquisition_Implementation_Internal_AcqFifoBase_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_Implementation_Internal_AcqGenTLBuffers_Construct_0_std_shared_ptr_MivaNix_Acquisition_Implementation_Internal_AcqFifoBase_(
                System.IntPtr acqFifo,
                out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_Implementation_Internal_AcqGenTLBuffers_Get_NumGenTLBuffers")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_Implementation_Internal_AcqGenTLBuffers_Get_NumGenTLBuffers(
                System.IntPtr instance,
                out System.Int32 _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_Implementation_Internal_AcqGenTLBuffers_Set_NumGenTLBuffers")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_Implementation_Internal_AcqGenTLBuffers_Set_NumGenTLBuffers(
                System.IntPtr instance,
                System.Int32 newValue);

            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_Implementation_Internal_AcqGenTLBuffers_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_Implementation_Internal_AcqGenTLBuffers_ToString_(
                System.IntPtr instance,
                out System.IntPtr _OutResult_);
        }
    }
}
