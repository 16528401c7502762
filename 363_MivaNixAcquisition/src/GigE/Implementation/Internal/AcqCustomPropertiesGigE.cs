/*
 * Provides the managed custom-properties base type over a native object, in two forms: a single
 * string and an AcqCustomPropertyCollection. The object can be created only from an AcqFifoGigE or
 * by taking over an existing InteropHandle, because this class has no parameterless constructor.
 * Each member throws ObjectDisposedException when the handle is null, then makes one native call
 * through InteropSupport. ThrowIfError checks that call's error record before any result is
 * converted or returned. Strings go in as UTF-8 and come out through Conversion.GetString.
 * Collections cross the boundary as native handles, and equality and hashing compare native
 * addresses.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.Acquisition.GigE.Implementation.Internal
{
    public sealed class AcqCustomPropertiesGigE : MivaNix.Acquisition.Implementation.Internal.AcqCustomPropertiesBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Null marks the disposed state, and each member checks it before making any native call.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get => _interopHandle; }
        
        public AcqCustomPropertiesGigE(AcqFifoGigE acqFifo)
        {
            Cognex.Rbbt.Interop.InstanceData errorData, _OutResult_;
            // The FIFO is the only source this class offers for creating a new native object. The
            // returned handle is wrapped only after ThrowIfError has checked the error record.
            errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_(Conversion.ToHandle(acqFifo), out _OutResult_);
            errorData.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }
        /// <summary>
        /// Keeps the supplied handle without a native call. A null handle here makes every member
        /// throw ObjectDisposedException.
        /// </summary>
        internal AcqCustomPropertiesGigE(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
        
        public override string CustomPropsAsString
        {
            get
            {
                if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
                Cognex.Rbbt.Interop.InstanceData errorData;
                System.IntPtr _OutResult_;
                // The string form is read from native code on each access, then converted from a
                // pointer once the error record has been checked.
                errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_Get_CustomPropsAsString(Conversion.ToHandle(this), out _OutResult_);
                errorData.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
            }
            set
            {
                if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
                // The value is marshalled as a null-terminated UTF-8 string, as declared in
                // InteropSupport. A null string goes across as a null pointer, and native code
                // decides what that means.
                InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_Set_CustomPropsAsString(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        public override string ToString()
        {
            if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
            Cognex.Rbbt.Interop.InstanceData errorData;
            System.IntPtr _OutResult_;
            errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_ToString_(Conversion.ToHandle(this), out _OutResult_);
            errorData.ThrowIfError();
            // Returns the native description after conversion from a pointer, not the
            // CustomPropsAsString value.
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        public override MivaNix.Acquisition.AcqCustomPropertyCollection GetCustomProps()
        {
            if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
            Cognex.Rbbt.Interop.InstanceData errorData, _OutResult_;
            // The method name marks a const query, and the result comes back as an instance
            // record, not as a pointer.
            errorData = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_GetCustomProps_const_(Conversion.ToHandle(this), out _OutResult_);
            errorData.ThrowIfError();
            // Conversion.GetObject builds the managed AcqCustomPropertyCollection from the
            // returned record. This only happens after ThrowIfError has accepted the call.
            return Cognex.Rbbt.Interop.Conversion.GetObject<AcqCustomPropertyCollection>(_OutResult_);
        }
        public override void SetCustomProps(MivaNix.Acquisition.AcqCustomPropertyCollection value)
        {
            if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
            // The collection is passed by its native handle, so native code receives the
            // underlying object and not a managed copy. Its error record is checked at once.
            InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_SetCustomProps_0_std_shared_ptr_MivaNix_Acquisition_AcqCustomPropertyCollection_(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
        }
        public override int GetHashCode()
        {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            // The native address is the hash, which keeps it consistent with the address-based
            // Equals.
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Equality is decided by native addresses. A disposed operand throws from GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is AcqCustomPropertiesGigE other)) { return false; }
            // Equal hashes only allow the address comparison to run, and that comparison settles
            // equality.
            return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }
        public static bool operator ==(AcqCustomPropertiesGigE a, AcqCustomPropertiesGigE b)
        {
            // Two nulls are equal and a null left side never equals a non-null right side. For a
            // non-null a, Equals returns false on a null b because the type pattern fails.
            if (Object.ReferenceEquals(a, null)) { return Object.ReferenceEquals(b, null); }
            return a.Equals(b);
        }
        public static bool operator !=(AcqCustomPropertiesGigE a, AcqCustomPropertiesGigE b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Native entry points for this wrapper. Each returns an error record, and strings cross as
        /// pointers outward and as UTF-8 inward.
        /// </summary>
        private class InteropSupport
        {
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_(System.IntPtr acqFifo, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_Get_CustomPropsAsString")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_Get_CustomPropsAsString(System.IntPtr instance, out System.IntPtr _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_Set_CustomPropsAsString")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_Set_CustomPropsAsString(System.IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_GetCustomProps_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_GetCustomProps_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_SetCustomProps_0_std_shared_ptr_MivaNix_Acquisition_AcqCustomPropertyCollection_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqCustomPropertiesGigE_SetCustomProps_0_std_shared_ptr_MivaNix_Acquisition_AcqCustomPropertyCollection_(System.IntPtr instance, System.IntPtr value);
        }
    }
}
