/*
 * Gives managed code access to a native exposure object in MivaNix.Acquisition.ffi.dll, with a
 * read-write Exposure value and a read-only MinExposure value, both doubles. An instance is
 * created from a GenTL acquisition FIFO, created standalone, or made inside the assembly by
 * adopting an existing native handle. Every property read or write and ToString forwards the
 * stored handle to an exported function and raises a failing status as an exception. Equality and
 * hashing use the native address, not the managed reference.
 */
using Cognex.Rbbt.Interop;

namespace MivaNix.Acquisition.GenTL.Implementation.Internal {
    /// <summary>
    ///  ** Component **: AcqExposureGenTL
    /// 
    ///  Class to configure exposure on a GenICam camera manager.
    /// </summary>
    public sealed class AcqExposureGenTL : global::MivaNix.Acquisition.Implementation.Internal.AcqExposureBase, global::Cognex.Rbbt.IObject {
        /// <summary>
        /// The stored handle, through which GetHashCode and Equals reach the native address.
        /// </summary>
        public override global::Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

        #region Private Data Members
        /// <summary>
        /// Assigned once by a constructor. A null value makes the Exposure and MinExposure
        /// accessors, ToString and GetHashCode throw ObjectDisposedException.
        /// </summary>
        private global::Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        #endregion
        #region interop

        /// <summary>
        /// P/Invoke declarations in which each function returns an InstanceData status and gives
        /// any result back through an out parameter.
        /// </summary>
        class InteropSupport {
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_(global::System.IntPtr acqFifo, out global::Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_Construct_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_Construct_(out global::Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_Get_Exposure")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_Get_Exposure(global::System.IntPtr instance, out double @_OutResult_);

            /// <summary>
            /// Only a getter is declared for this value; no native setter exists here.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_Get_MinExposure")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_Get_MinExposure(global::System.IntPtr instance, out double @_OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_Set_Exposure")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_Set_Exposure(global::System.IntPtr instance, double value);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_ToString_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_ToString_(global::System.IntPtr instance, out global::System.IntPtr @_OutResult_);
        }
        #endregion


        /// <summary>
        ///  ** Copydoc for shared_ptr[MivaNix.Acquisition.GenTL.Implementation.Internal.AcqFifoGenTL] constructor **
        /// </summary>
        public AcqExposureGenTL(global::MivaNix.Acquisition.GenTL.Implementation.Internal.AcqFifoGenTL acqFifo) {
            InstanceData instanceData;
            InstanceData @_outValue;
            // The FIFO wrapper becomes a raw pointer for the native constructor.
            instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(acqFifo), out @_outValue);
            // Throws before the handle is created, so a failed native construction never produces
            // a wrapped object.
            instanceData.ThrowIfError();
            _interopHandle = new InteropHandle(@_outValue);
        }

        /// <summary>
        ///  ** Copydoc for MivaNix.Acquisition.GenTL.Implementation.Internal.AcqExposureGenTL constructor **
        ///  Default constructor
        /// </summary>
        public AcqExposureGenTL() {
            InstanceData instanceData;
            InstanceData @_outValue;
            // Builds the native object without a FIFO.
            instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_Construct_(out @_outValue);
            instanceData.ThrowIfError();
            _interopHandle = new InteropHandle(@_outValue);
        }


        /// <summary>
        ///  ** Copydoc for MivaNix.Acquisition.GenTL.Implementation.Internal.AcqExposureGenTL internal constructor **
        ///  Internal constructor not exported to client code. This constructor is used when RC++ needs to
        ///  create a new managed instance of an existing native class. For example, during getter property
        ///  accessor calls to create a new managed object containing the native shared_ptr.
        /// </summary>
        internal AcqExposureGenTL(InteropHandle handle) {
            // Keeps the handle as given, with no native call and no null check. A null handle
            // makes later member calls throw ObjectDisposedException.
            _interopHandle = handle;
        }


        public override double Exposure { 
            get {
                // Stops on the managed side before the native getter is called.
                if (null == _interopHandle) {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                InstanceData instanceData;
                double @_outValue;
                // The value is fetched from the native object on each read and is not cached.
                instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_Get_Exposure(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out @_outValue);
                instanceData.ThrowIfError();
                return @_outValue;
            }
            set {
                if (null == _interopHandle) {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                // The managed side does not compare the value with MinExposure or any other bound.
                // Whatever the native setter rejects comes back as an exception from ThrowIfError.
                InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_Set_Exposure(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// A read-only value queried from the native object on each call. The Exposure setter does
        /// not consult it on the managed side.
        /// </summary>
        public override double MinExposure { 
            get {
                if (null == _interopHandle) {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                InstanceData instanceData;
                double @_outValue;
                instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_Get_MinExposure(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out @_outValue);
                // A failed native read throws here, so the out value is never returned after an
                // error.
                instanceData.ThrowIfError();
                return @_outValue;
            }
        }

        public override string ToString() {
            if (null == _interopHandle) {
                throw new global::System.ObjectDisposedException("Handle");
            }
            InstanceData instanceData;
            global::System.IntPtr @_outValue;
            instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqExposureGenTL_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out @_outValue);
            instanceData.ThrowIfError();
            // Converts the native string pointer into a managed string.
            return global::Cognex.Rbbt.Interop.Conversion.GetString(@_outValue);
        }
        public override int GetHashCode() {
            if (null == Handle) {
                throw new global::System.ObjectDisposedException("Handle");
            }
            // Derived from the native address, so two wrappers of the same native object give the
            // same hash.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj) {
            if (!(obj is AcqExposureGenTL other)) return false;
            // Equality rests on native addresses, so an object of another type is never counted
            // equal. An argument whose handle is null throws here.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(AcqExposureGenTL a, AcqExposureGenTL b) {
            // The cast to object prevents recursion into this operator. Trace: null and null give
            // true; null and an instance give false; an instance and null go to Equals, fail its
            // type test and give false.
            if (null == (object)a) return null == (object)b;
            return a.Equals(b);
        }

        public static bool operator !=(AcqExposureGenTL a, AcqExposureGenTL b) {
            // The negation of ==, so the two operators always agree.
            return !(a == b);
        }


    }
}
