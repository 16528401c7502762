/*
 * Exposes a native contrast object through the managed contrast base type, and every Contrast
 * access is forwarded to native code. The native object is created by one of two constructors,
 * with or without an AcqFifoGigE, or an existing InteropHandle is taken over as is. Every member
 * rejects a null handle with ObjectDisposedException, makes one InteropSupport call, and runs
 * ThrowIfError on the returned error record before it uses any result. Equality and hashing rest
 * only on the native address.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.Acquisition.GigE.Implementation.Internal
{
    public sealed class AcqContrastGigE : MivaNix.Acquisition.Implementation.Internal.AcqContrastBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Members treat null here as disposed and throw before they reach native code.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get => _interopHandle; }
        
        public AcqContrastGigE(AcqFifoGigE acqFifo)
        {
            Cognex.Rbbt.Interop.InstanceData errorData, _OutResult_;
            // The native handle of acqFifo is passed to native code. The handle is wrapped only
            // once ThrowIfError has checked the error record, so a failed check leaves no
            // constructed object.
            errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqContrastGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_(Conversion.ToHandle(acqFifo), out _OutResult_);
            errorData.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }
        public AcqContrastGigE()
        {
            Cognex.Rbbt.Interop.InstanceData errorData, _OutResult_;
            // Creates the native object without a FIFO, using the same check-then-wrap order as
            // the other constructor.
            errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqContrastGigE_Construct_(out _OutResult_);
            errorData.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }
        /// <summary>
        /// Stores the handle as given, with no native call and no check for null.
        /// </summary>
        internal AcqContrastGigE(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
        
        public override double Contrast
        {
            get
            {
                if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
                Cognex.Rbbt.Interop.InstanceData errorData;
                double _OutResult_;
                // Each read is a new native query, and the result is returned only once the error
                // record has been checked.
                errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqContrastGigE_Get_Contrast(Conversion.ToHandle(this), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
                // No bounds are checked in managed code before the value is handed to native code.
                InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqContrastGigE_Set_Contrast(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        public override string ToString()
        {
            if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
            Cognex.Rbbt.Interop.InstanceData errorData;
            System.IntPtr _OutResult_;
            errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqContrastGigE_ToString_(Conversion.ToHandle(this), out _OutResult_);
            errorData.ThrowIfError();
            // Conversion.GetString converts the native string pointer into the returned string.
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        public override int GetHashCode()
        {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            // The hash comes from the native address, so wrappers that share an address collide,
            // as Equals requires.
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Equality rests on equal native addresses. Comparing with a disposed instance throws
        /// instead of returning false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is AcqContrastGigE other)) { return false; }
            // A matching hash alone does not mean equal. The address comparison after it gives the
            // final answer.
            return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }
        public static bool operator ==(AcqContrastGigE a, AcqContrastGigE b)
        {
            // A null a is equal only to a null b. Otherwise Equals runs, and it returns false for
            // a null b because the type pattern does not match null.
            if (Object.ReferenceEquals(a, null)) { return Object.ReferenceEquals(b, null); }
            return a.Equals(b);
        }
        public static bool operator !=(AcqContrastGigE a, AcqContrastGigE b)
        {
            return !(a == b);
        }

        /// <summary>
        /// P/Invoke declarations for this wrapper. Results come back through out parameters, next
        /// to an error record that callers pass to ThrowIfError.
        /// </summary>
        private class InteropSupport
        {
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqContrastGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqContrastGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_(System.IntPtr acqFifo, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqContrastGigE_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqContrastGigE_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqContrastGigE_Get_Contrast")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqContrastGigE_Get_Contrast(System.IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqContrastGigE_Set_Contrast")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqContrastGigE_Set_Contrast(System.IntPtr instance, double value);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqContrastGigE_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqContrastGigE_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
        }
    }
}
