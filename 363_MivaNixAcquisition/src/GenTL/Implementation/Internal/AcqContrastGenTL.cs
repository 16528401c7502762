/*
 * Exposes the contrast of a GenTL acquisition as a double, backed by a native object in
 * MivaNix.Acquisition.ffi.dll. A managed instance is made in one of three ways: from an
 * acquisition FIFO, standalone, or, inside the assembly, by adopting a native handle that already
 * exists. Reads and writes of Contrast, and ToString, each forward the stored handle to an
 * exported function and convert a failing status into an exception. Equality and hashing compare
 * native addresses, so two wrappers count as the same object when they point at the same native
 * instance.
 */
using Cognex.Rbbt.Interop;

namespace MivaNix.Acquisition.GenTL.Implementation.Internal {
    /// <summary>
    ///  ** Component **: AcqContrastGenTL
    /// 
    ///  Class to control the contrast of images acquired using GenICam.
    /// </summary>
    public sealed class AcqContrastGenTL : global::MivaNix.Acquisition.Implementation.Internal.AcqContrastBase, global::Cognex.Rbbt.IObject {
        /// <summary>
        /// The handle stored at construction, read by GetHashCode and Equals to reach the native
        /// address.
        /// </summary>
        public override global::Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

        #region Private Data Members
        /// <summary>
        /// Set only by a constructor. A null value makes the Contrast accessors, ToString and
        /// GetHashCode throw ObjectDisposedException.
        /// </summary>
        private global::Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        #endregion
        #region interop

        /// <summary>
        /// Native entry points for this class. Each one returns an InstanceData status, and any
        /// result comes back through an out parameter.
        /// </summary>
        class InteropSupport {
            /// <summary>
            /// Takes the FIFO pointer and returns the new object's instance data through the out
            /// parameter.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqContrastGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqContrastGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_(global::System.IntPtr acqFifo, out global::Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqContrastGenTL_Construct_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqContrastGenTL_Construct_(out global::Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqContrastGenTL_Get_Contrast")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqContrastGenTL_Get_Contrast(global::System.IntPtr instance, out double @_OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqContrastGenTL_Set_Contrast")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqContrastGenTL_Set_Contrast(global::System.IntPtr instance, double value);

            /// <summary>
            /// Returns the text as a native pointer rather than a managed string.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqContrastGenTL_ToString_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqContrastGenTL_ToString_(global::System.IntPtr instance, out global::System.IntPtr @_OutResult_);
        }
        #endregion


        /// <summary>
        ///  ** Copydoc for shared_ptr[MivaNix.Acquisition.GenTL.Implementation.Internal.AcqFifoGenTL] constructor **
        /// </summary>
        public AcqContrastGenTL(global::MivaNix.Acquisition.GenTL.Implementation.Internal.AcqFifoGenTL acqFifo) {
            InstanceData instanceData;
            InstanceData @_outValue;
            // The FIFO wrapper is converted to a raw pointer for the native constructor.
            instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqContrastGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(acqFifo), out @_outValue);
            // Raises the native error before a handle is built, so a failed construction leaves no
            // wrapped object behind.
            instanceData.ThrowIfError();
            _interopHandle = new InteropHandle(@_outValue);
        }

        /// <summary>
        ///  ** Copydoc for MivaNix.Acquisition.GenTL.Implementation.Internal.AcqContrastGenTL constructor **
        ///  Default constructor
        /// </summary>
        public AcqContrastGenTL() {
            InstanceData instanceData;
            InstanceData @_outValue;
            // Standalone construction that involves no FIFO.
            instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqContrastGenTL_Construct_(out @_outValue);
            instanceData.ThrowIfError();
            _interopHandle = new InteropHandle(@_outValue);
        }


        /// <summary>
        ///  ** Copydoc for MivaNix.Acquisition.GenTL.Implementation.Internal.AcqContrastGenTL internal constructor **
        ///  Internal constructor not exported to client code. This constructor is used when RC++ needs to
        ///  create a new managed instance of an existing native class. For example, during getter property
        ///  accessor calls to create a new managed object containing the native shared_ptr.
        /// </summary>
        internal AcqContrastGenTL(InteropHandle handle) {
            // Takes over an existing handle without calling the native side or checking it for
            // null.
            _interopHandle = handle;
        }


        public override double Contrast { 
            get {
                // Rejects a missing handle before the native getter is reached.
                if (null == _interopHandle) {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                InstanceData instanceData;
                double @_outValue;
                // Each get queries the native object afresh; this class keeps no copy of the
                // value.
                instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqContrastGenTL_Get_Contrast(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out @_outValue);
                instanceData.ThrowIfError();
                return @_outValue;
            }
            set {
                if (null == _interopHandle) {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                // The value is passed through unchecked. Any error the native setter reports is
                // thrown by ThrowIfError before the setter returns.
                InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqContrastGenTL_Set_Contrast(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        public override string ToString() {
            if (null == _interopHandle) {
                throw new global::System.ObjectDisposedException("Handle");
            }
            InstanceData instanceData;
            global::System.IntPtr @_outValue;
            instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqContrastGenTL_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out @_outValue);
            instanceData.ThrowIfError();
            // Turns the native string pointer into a managed string.
            return global::Cognex.Rbbt.Interop.Conversion.GetString(@_outValue);
        }
        public override int GetHashCode() {
            if (null == Handle) {
                throw new global::System.ObjectDisposedException("Handle");
            }
            // Because the hash comes from the native address, wrappers around the same native
            // object land in the same hash bucket.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj) {
            if (!(obj is AcqContrastGenTL other)) return false;
            // Equality is decided by native addresses, so an object of another type is never
            // counted equal. An argument whose handle is null throws here.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(AcqContrastGenTL a, AcqContrastGenTL b) {
            // Comparing as object avoids recursion into this operator. Trace: null == null is
            // true; null on the left with a value on the right is false; a value on the left with
            // null on the right reaches Equals and is false.
            if (null == (object)a) return null == (object)b;
            return a.Equals(b);
        }

        public static bool operator !=(AcqContrastGenTL a, AcqContrastGenTL b) {
            // Implemented through ==, so the two operators always give opposite results.
            return !(a == b);
        }


    }
}
