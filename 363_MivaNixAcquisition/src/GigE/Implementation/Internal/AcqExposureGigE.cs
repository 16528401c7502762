/*
 * Connects a native exposure object to the managed exposure base type, with a writable Exposure
 * and a read-only MinExposure. Native code creates the object with or without an AcqFifoGigE, or
 * an existing InteropHandle is adopted without a native call. On every access, a null handle
 * throws ObjectDisposedException. Otherwise one InteropSupport function is called, and its error
 * record goes through ThrowIfError before any value is returned. Nothing is cached on the managed
 * side, so both properties reflect native state at the moment of the call. Hashing and equality
 * use the native address.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.Acquisition.GigE.Implementation.Internal
{
    public sealed class AcqExposureGigE : MivaNix.Acquisition.Implementation.Internal.AcqExposureBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Every member checks this for null, treating null as disposed, before any native call.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get => _interopHandle; }
        
        public AcqExposureGigE(AcqFifoGigE acqFifo)
        {
            Cognex.Rbbt.Interop.InstanceData errorData, _OutResult_;
            // The FIFO's native handle is passed in. If ThrowIfError throws, construction fails
            // before the handle is wrapped and stored.
            errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_(Conversion.ToHandle(acqFifo), out _OutResult_);
            errorData.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }
        public AcqExposureGigE()
        {
            Cognex.Rbbt.Interop.InstanceData errorData, _OutResult_;
            // Creates a native object without a FIFO and keeps the same order: check the error
            // record first, then wrap the result.
            errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_Construct_(out _OutResult_);
            errorData.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }
        /// <summary>
        /// Adopts the handle directly, with no native call, and accepts null. A null handle makes
        /// each member throw ObjectDisposedException.
        /// </summary>
        internal AcqExposureGigE(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
        
        public override double Exposure
        {
            get
            {
                if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
                Cognex.Rbbt.Interop.InstanceData errorData;
                double _OutResult_;
                // The current exposure is fetched from native code on every read and returned only
                // after its error record passes ThrowIfError.
                errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_Get_Exposure(Conversion.ToHandle(this), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
                // The value goes to native code unchanged. Managed code does not compare it with
                // MinExposure, so any rejection comes from native code through the error record.
                InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_Set_Exposure(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Read-only in this class, with no native setter declared. Its value is queried from
        /// native code each time it is read.
        /// </summary>
        public override double MinExposure
        {
            get
            {
                if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
                Cognex.Rbbt.Interop.InstanceData errorData;
                double _OutResult_;
                errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_Get_MinExposure(Conversion.ToHandle(this), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_;
            }
        }
        
        public override string ToString()
        {
            if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
            Cognex.Rbbt.Interop.InstanceData errorData;
            System.IntPtr _OutResult_;
            errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_ToString_(Conversion.ToHandle(this), out _OutResult_);
            errorData.ThrowIfError();
            // The native string pointer is converted with Conversion.GetString after the error
            // check.
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        public override int GetHashCode()
        {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            // Wrappers that share a native address always hash alike, which keeps this consistent
            // with Equals.
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Equality compares native addresses. A disposed operand throws rather than comparing
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is AcqExposureGigE other)) { return false; }
            // The hash comparison filters out most mismatches cheaply, and the address comparison
            // makes the final decision.
            return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }
        public static bool operator ==(AcqExposureGigE a, AcqExposureGigE b)
        {
            // A null a returns true only when b is also null. A non-null a with a null b gives
            // false, because the type pattern in Equals does not match null.
            if (Object.ReferenceEquals(a, null)) { return Object.ReferenceEquals(b, null); }
            return a.Equals(b);
        }
        public static bool operator !=(AcqExposureGigE a, AcqExposureGigE b)
        {
            return !(a == b);
        }

        /// <summary>
        /// The native functions this wrapper calls. Each returns an error record, with values
        /// passed back through out parameters.
        /// </summary>
        private class InteropSupport
        {
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_(System.IntPtr acqFifo, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_Get_Exposure")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_Get_Exposure(System.IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_Get_MinExposure")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_Get_MinExposure(System.IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_Set_Exposure")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_Set_Exposure(System.IntPtr instance, double value);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqExposureGigE_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
        }
    }
}
