/*
 * Wraps a native brightness object behind the managed brightness base type, so every read or write
 * of Brightness goes to native code. A constructor either asks native code to create the object,
 * with or without an AcqFifoGigE, or takes over an existing InteropHandle. Each member first
 * treats a null handle as disposed and throws ObjectDisposedException. It then calls one
 * InteropSupport entry point, passes the returned error record to ThrowIfError, and only after
 * that uses the out value. Identity is the native address, shared by GetHashCode, Equals and both
 * operators.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.Acquisition.GigE.Implementation.Internal
{
    public sealed class AcqBrightnessGigE : MivaNix.Acquisition.Implementation.Internal.AcqBrightnessBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// A null value is the disposed state that every member checks before any native call is
        /// made.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get => _interopHandle; }
        
        public AcqBrightnessGigE(AcqFifoGigE acqFifo)
        {
            Cognex.Rbbt.Interop.InstanceData errorData, _OutResult_;
            // The FIFO goes in as its native handle. ThrowIfError runs before the result is
            // wrapped, so if it throws, the constructor fails and _interopHandle is never set.
            errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqBrightnessGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_(Conversion.ToHandle(acqFifo), out _OutResult_);
            errorData.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }
        public AcqBrightnessGigE()
        {
            Cognex.Rbbt.Interop.InstanceData errorData, _OutResult_;
            errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqBrightnessGigE_Construct_(out _OutResult_);
            errorData.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }
        /// <summary>
        /// Takes over the given handle without any native call. If handle is null, every member of
        /// the new object throws ObjectDisposedException.
        /// </summary>
        internal AcqBrightnessGigE(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
        
        public override double Brightness
        {
            get
            {
                if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
                Cognex.Rbbt.Interop.InstanceData errorData;
                double _OutResult_;
                // No value is cached, so each read asks native code again. The out value is
                // returned only after ThrowIfError has checked the error record.
                errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqBrightnessGigE_Get_Brightness(Conversion.ToHandle(this), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
                // The value is forwarded unchanged with no range check on this side. Any native
                // error comes back as the record passed to ThrowIfError.
                InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqBrightnessGigE_Set_Brightness(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        public override string ToString()
        {
            if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
            Cognex.Rbbt.Interop.InstanceData errorData;
            System.IntPtr _OutResult_;
            errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqBrightnessGigE_ToString_(Conversion.ToHandle(this), out _OutResult_);
            errorData.ThrowIfError();
            // Native code returns a pointer, and Conversion.GetString turns it into the managed
            // string.
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        public override int GetHashCode()
        {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            // Two wrappers around the same native address produce the same hash, and Equals
            // depends on that.
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Equality compares native addresses. Only a wrapper at this address counts as equal, and
        /// a disposed operand throws from GetHashCode rather than returning false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is AcqBrightnessGigE other)) { return false; }
            // The hash test is only a quick filter. The address comparison decides the result,
            // because different addresses can share a hash.
            return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }
        public static bool operator ==(AcqBrightnessGigE a, AcqBrightnessGigE b)
        {
            // Both null gives true, and a null left side with a non-null right side gives false. A
            // non-null a with a null b reaches Equals, where the type pattern fails on null and
            // returns false.
            if (Object.ReferenceEquals(a, null)) { return Object.ReferenceEquals(b, null); }
            return a.Equals(b);
        }
        public static bool operator !=(AcqBrightnessGigE a, AcqBrightnessGigE b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Holds the native entry points. Each one returns an error record and passes its result
        /// back through an out parameter.
        /// </summary>
        private class InteropSupport
        {
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqBrightnessGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqBrightnessGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_(System.IntPtr acqFifo, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqBrightnessGigE_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqBrightnessGigE_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqBrightnessGigE_Get_Brightness")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqBrightnessGigE_Get_Brightness(System.IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqBrightnessGigE_Set_Brightness")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqBrightnessGigE_Set_Brightness(System.IntPtr instance, double value);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqBrightnessGigE_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqBrightnessGigE_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
        }
    }
}
