/*
 * Wraps a native brightness object from MivaNix.Acquisition.ffi.dll so managed code can read and
 * write a camera's brightness as a double. A public constructor asks the native side to build the
 * object, either bound to a GenTL acquisition FIFO or standalone, and keeps the handle it returns.
 * The internal constructor instead adopts a handle that already exists. The Brightness accessors
 * and ToString pass that handle back into an exported native function and turn any reported error
 * into an exception through ThrowIfError. Hashing, Equals and the equality operators go by the
 * native address held in the handle, not by the managed reference.
 */
using Cognex.Rbbt.Interop;

namespace MivaNix.Acquisition.GenTL.Implementation.Internal {
    /// <summary>
    ///  ** Component **: AcqBrightnessGenTL
    /// 
    ///  Class to configure brightness on a GenICam camera manager.
    /// </summary>
    public sealed class AcqBrightnessGenTL : global::MivaNix.Acquisition.Implementation.Internal.AcqBrightnessBase, global::Cognex.Rbbt.IObject {
        /// <summary>
        /// Returns the same handle the constructors stored. GetHashCode and Equals read the native
        /// address through this property rather than through the field.
        /// </summary>
        public override global::Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

        #region Private Data Members
        /// <summary>
        /// Assigned only by a constructor and never reassigned in this class. If it is null, the
        /// Brightness accessors, ToString and GetHashCode throw ObjectDisposedException.
        /// </summary>
        private global::Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        #endregion
        #region interop

        /// <summary>
        /// P/Invoke table in which each entry point returns an InstanceData status and delivers its
        /// real result through an out parameter. A caller must check that status before using the
        /// out value.
        /// </summary>
        class InteropSupport {
            /// <summary>
            /// Receives the FIFO as a raw pointer and writes the new native object's instance data
            /// into the out parameter.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqBrightnessGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqBrightnessGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_(global::System.IntPtr acqFifo, out global::Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqBrightnessGenTL_Construct_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqBrightnessGenTL_Construct_(out global::Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqBrightnessGenTL_Get_Brightness")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqBrightnessGenTL_Get_Brightness(global::System.IntPtr instance, out double @_OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqBrightnessGenTL_Set_Brightness")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqBrightnessGenTL_Set_Brightness(global::System.IntPtr instance, double value);

            /// <summary>
            /// The text comes back as a native pointer, which ToString converts with
            /// Conversion.GetString.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqBrightnessGenTL_ToString_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqBrightnessGenTL_ToString_(global::System.IntPtr instance, out global::System.IntPtr @_OutResult_);
        }
        #endregion


        /// <summary>
        ///  ** Copydoc for shared_ptr[MivaNix.Acquisition.GenTL.Implementation.Internal.AcqFifoGenTL] constructor **
        /// </summary>
        public AcqBrightnessGenTL(global::MivaNix.Acquisition.GenTL.Implementation.Internal.AcqFifoGenTL acqFifo) {
            InstanceData instanceData;
            InstanceData @_outValue;
            // ToHandle turns the managed FIFO wrapper into the pointer that the native constructor
            // takes.
            instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqBrightnessGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(acqFifo), out @_outValue);
            // This check comes before the handle is created, so a failed native construction
            // throws here and no half-built object gets a handle.
            instanceData.ThrowIfError();
            _interopHandle = new InteropHandle(@_outValue);
        }

        /// <summary>
        ///  ** Copydoc for MivaNix.Acquisition.GenTL.Implementation.Internal.AcqBrightnessGenTL constructor **
        ///  Default constructor
        /// </summary>
        public AcqBrightnessGenTL() {
            InstanceData instanceData;
            InstanceData @_outValue;
            // Builds a native object that is not tied to any FIFO; the result is handled in the
            // same way as in the FIFO constructor.
            instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqBrightnessGenTL_Construct_(out @_outValue);
            instanceData.ThrowIfError();
            _interopHandle = new InteropHandle(@_outValue);
        }


        /// <summary>
        ///  ** Copydoc for MivaNix.Acquisition.GenTL.Implementation.Internal.AcqBrightnessGenTL internal constructor **
        ///  Internal constructor not exported to client code. This constructor is used when RC++ needs to
        ///  create a new managed instance of an existing native class. For example, during getter property
        ///  accessor calls to create a new managed object containing the native shared_ptr.
        /// </summary>
        internal AcqBrightnessGenTL(InteropHandle handle) {
            // Stores the given handle as it is, with no native call and no null check. A null
            // handle shows up later, when a member throws ObjectDisposedException.
            _interopHandle = handle;
        }


        public override double Brightness { 
            get {
                // The guard fails on the managed side before any native call is made.
                if (null == _interopHandle) {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                InstanceData instanceData;
                double @_outValue;
                // The value is read from the native object on every get; this class does not cache
                // it.
                instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqBrightnessGenTL_Get_Brightness(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out @_outValue);
                instanceData.ThrowIfError();
                return @_outValue;
            }
            set {
                if (null == _interopHandle) {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                // No range check happens on the managed side. If the native setter rejects the
                // value, ThrowIfError raises that rejection here.
                InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqBrightnessGenTL_Set_Brightness(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        public override string ToString() {
            if (null == _interopHandle) {
                throw new global::System.ObjectDisposedException("Handle");
            }
            InstanceData instanceData;
            global::System.IntPtr @_outValue;
            instanceData = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqBrightnessGenTL_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out @_outValue);
            instanceData.ThrowIfError();
            // Converts the returned native pointer into a managed string.
            return global::Cognex.Rbbt.Interop.Conversion.GetString(@_outValue);
        }
        public override int GetHashCode() {
            if (null == Handle) {
                throw new global::System.ObjectDisposedException("Handle");
            }
            // Hashes the native address, so two wrappers around the same native object hash alike.
            // For example, a wrapper made by the internal constructor from an existing handle
            // hashes like the original.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj) {
            if (!(obj is AcqBrightnessGenTL other)) return false;
            // Equality compares native addresses, so only a wrapper of this type at the same
            // address is counted equal. An argument whose handle is null throws
            // ObjectDisposedException here rather than returning false.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(AcqBrightnessGenTL a, AcqBrightnessGenTL b) {
            // The cast to object keeps this operator from calling itself. Trace: a and b both null
            // gives true; a null with b set gives false; a set with b null goes to Equals, where
            // null fails the type test and gives false.
            if (null == (object)a) return null == (object)b;
            return a.Equals(b);
        }

        public static bool operator !=(AcqBrightnessGenTL a, AcqBrightnessGenTL b) {
            // Defined as the exact negation of ==, so the two operators cannot disagree.
            return !(a == b);
        }


    }
}
