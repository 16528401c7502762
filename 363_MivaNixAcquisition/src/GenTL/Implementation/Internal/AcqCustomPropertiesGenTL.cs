/*
 * Wraps a native custom-properties object so callers can read and write GenTL custom properties
 * either as one string or as an AcqCustomPropertyCollection. It has no parameterless constructor:
 * an instance is built from a GenTL acquisition FIFO, or the internal constructor adopts an
 * existing native handle. The string and collection members both go through the same stored handle
 * into MivaNix.Acquisition.ffi.dll. Each one checks that status with ThrowIfError before
 * returning. Identity is decided by the native address in the handle.
 */
using Cognex.Rbbt.Interop;

namespace MivaNix.Acquisition.GenTL.Implementation.Internal {
    /// <summary>
    ///  ** Component **: AcqCustomPropertiesGenTL
    /// 
    ///  The AcqCustomPropertiesGenTL class exposes APIs for users to set and retrieve GenTL custom properties.
    /// </summary>
    public sealed class AcqCustomPropertiesGenTL : global::MivaNix.Acquisition.Implementation.Internal.AcqCustomPropertiesBase, global::Cognex.Rbbt.IObject {
        /// <summary>
        /// Gives GetHashCode and Equals access to the stored handle and its native address.
        /// </summary>
        public override global::Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

        #region Private Data Members
        /// <summary>
        /// Set only in a constructor. When it is null, the CustomPropsAsString accessors, ToString,
        /// GetCustomProps, SetCustomProps and GetHashCode all throw ObjectDisposedException.
        /// </summary>
        private global::Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        #endregion
        #region interop

        /// <summary>
        /// Native entry points for this class. Each returns an InstanceData status, and values
        /// travel through out parameters or raw pointers.
        /// </summary>
        class InteropSupport {
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_(global::System.IntPtr acqFifo, out global::Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_Get_CustomPropsAsString")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_Get_CustomPropsAsString(global::System.IntPtr instance, out global::System.IntPtr @_OutResult_);

            /// <summary>
            /// The string argument is marshalled to the native side as UTF-8 text.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_Set_CustomPropsAsString")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_Set_CustomPropsAsString(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string value);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_ToString_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_ToString_(global::System.IntPtr instance, out global::System.IntPtr @_OutResult_);

            /// <summary>
            /// Returns the collection's instance data, which GetCustomProps turns into a managed
            /// object.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_GetCustomProps_const_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_GetCustomProps_const_(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            /// <summary>
            /// Receives the collection as a raw pointer taken from its managed wrapper.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_SetCustomProps_0_std_shared_ptr_MivaNix_Acquisition_AcqCustomPropertyCollection_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_SetCustomProps_0_std_shared_ptr_MivaNix_Acquisition_AcqCustomPropertyCollection_(global::System.IntPtr instance, global::System.IntPtr value);
        }
        #endregion


        /// <summary>
        ///  ** Copydoc for shared_ptr[MivaNix.Acquisition.GenTL.Implementation.Internal.AcqFifoGenTL] constructor **
        /// </summary>
        public AcqCustomPropertiesGenTL(global::MivaNix.Acquisition.GenTL.Implementation.Internal.AcqFifoGenTL acqFifo) {
            InstanceData instanceData;
            InstanceData @_outValue;
            // Converts the FIFO wrapper to a pointer and has the native side build the object
            // around it.
            instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(acqFifo), out @_outValue);
            // Checked before the handle is created, so a native failure throws and no wrapper is
            // left holding a bad handle.
            instanceData.ThrowIfError();
            _interopHandle = new InteropHandle(@_outValue);
        }



        /// <summary>
        ///  ** Copydoc for MivaNix.Acquisition.GenTL.Implementation.Internal.AcqCustomPropertiesGenTL internal constructor **
        ///  Internal constructor not exported to client code. This constructor is used when RC++ needs to
        ///  create a new managed instance of an existing native class. For example, during getter property
        ///  accessor calls to create a new managed object containing the native shared_ptr.
        /// </summary>
        internal AcqCustomPropertiesGenTL(InteropHandle handle) {
            // Adopts the handle without a native call or a null check. A null handle makes later
            // member calls throw ObjectDisposedException.
            _interopHandle = handle;
        }


        public override string CustomPropsAsString { 
            get {
                // Fails on the managed side before the native getter is called.
                if (null == _interopHandle) {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                InstanceData instanceData;
                global::System.IntPtr @_outValue;
                instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_Get_CustomPropsAsString(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out @_outValue);
                instanceData.ThrowIfError();
                // The native pointer is converted to a managed string before it is returned.
                return global::Cognex.Rbbt.Interop.Conversion.GetString(@_outValue);
            }
            set {
                if (null == _interopHandle) {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                // Sends the whole text to the native setter, which decides what it accepts. Any
                // error it reports is thrown by ThrowIfError.
                InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_Set_CustomPropsAsString(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        public override string ToString() {
            if (null == _interopHandle) {
                throw new global::System.ObjectDisposedException("Handle");
            }
            InstanceData instanceData;
            global::System.IntPtr @_outValue;
            instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out @_outValue);
            instanceData.ThrowIfError();
            // Same pointer-to-string conversion as the CustomPropsAsString getter.
            return global::Cognex.Rbbt.Interop.Conversion.GetString(@_outValue);
        }
        public override AcqCustomPropertyCollection GetCustomProps() {
            if (null == _interopHandle) {
                throw new global::System.ObjectDisposedException("Handle");
            }
            InstanceData instanceData;
            InstanceData @_outValue;
            // The native call writes the collection's instance data into the out value and reports
            // its status separately.
            instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_GetCustomProps_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out @_outValue);
            // Checked before the out value is used, so a failed read throws instead of producing a
            // wrapper around invalid data.
            instanceData.ThrowIfError();
            // GetObject builds a managed AcqCustomPropertyCollection from the returned instance
            // data.
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<AcqCustomPropertyCollection>(@_outValue);
        }
        public override void SetCustomProps(AcqCustomPropertyCollection value) {
            if (null == _interopHandle) {
                throw new global::System.ObjectDisposedException("Handle");
            }
            // Both this object and the collection are turned into handles, and the native setter
            // receives the collection by pointer. A native failure is thrown at once.
            InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqCustomPropertiesGenTL_SetCustomProps_0_std_shared_ptr_MivaNix_Acquisition_AcqCustomPropertyCollection_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
        }
        public override int GetHashCode() {
            if (null == Handle) {
                throw new global::System.ObjectDisposedException("Handle");
            }
            // Hashes the native address, so wrappers that share a native object share a hash.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj) {
            if (!(obj is AcqCustomPropertiesGenTL other)) return false;
            // Equality compares native addresses, so an object of another type is never counted
            // equal. An argument whose handle is null throws here.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(AcqCustomPropertiesGenTL a, AcqCustomPropertiesGenTL b) {
            // The casts keep this operator from calling itself. Trace: two nulls give true; null
            // with an instance gives false; an instance with null goes to Equals and fails its
            // type test, giving false.
            if (null == (object)a) return null == (object)b;
            return a.Equals(b);
        }

        public static bool operator !=(AcqCustomPropertiesGenTL a, AcqCustomPropertiesGenTL b) {
            // Defined as the negation of ==, so the two cannot disagree.
            return !(a == b);
        }


    }
}
