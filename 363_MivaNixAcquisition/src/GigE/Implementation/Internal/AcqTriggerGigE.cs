/*
 * Wraps a native object as an AcqTriggerBase and forwards two settings, TriggerModel and
 * TriggerEnabled, to entry points in MivaNix.Acquisition.ffi.dll. A public constructor creates the
 * native instance, with or without an AcqFifoGigE, and keeps the resulting InstanceData in an
 * InteropHandle. Each accessor passes Conversion.ToHandle(this) to an InteropSupport call and runs
 * the returned status through ThrowIfError. Equality is decided by the native address held in the
 * handle.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Acquisition.Implementation.Internal;

namespace MivaNix.Acquisition.GigE.Implementation.Internal
{
    public sealed class AcqTriggerGigE : AcqTriggerBase, IObject
    {
        /// <summary>
        /// Set only by a constructor. A null value, possible only through the internal constructor,
        /// makes every accessor throw ObjectDisposedException.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Overrides the base Handle, so callers using AcqTriggerBase get this native handle;
        /// hashing and Equals read the address through it.
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// The handle is wrapped only after the status has passed ThrowIfError, so a failed native
        /// construction returns no wrapper.
        /// </summary>
        public AcqTriggerGigE(
            AcqFifoGigE acqFifo
            )
        {
            
            InstanceData instanceData;
            var result =
                InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_(
                    Conversion.ToHandle(acqFifo),
                    out instanceData);
            result.ThrowIfError();
            _interopHandle = new InteropHandle(instanceData);
        }

        /// <summary>
        /// Follows the same sequence as the fifo constructor, with no fifo handle passed to native
        /// code.
        /// </summary>
        public AcqTriggerGigE(
            )
        {
            
            InstanceData instanceData;
            var result =
                InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Construct_(
                    out instanceData);
            result.ThrowIfError();
            _interopHandle = new InteropHandle(instanceData);
        }

        /// <summary>
        /// Adopts an existing handle as given, without calling native code.
        /// </summary>
        internal AcqTriggerGigE(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// The enum value is forwarded each way without a managed check. Setting it does not touch
        /// TriggerEnabled on the managed side.
        /// </summary>
        public override AcqTriggerModelConstants TriggerModel
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                AcqTriggerModelConstants OUTResult;
                var result =
                    InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Get_TriggerModel(
                        Conversion.ToHandle(this),
                        out OUTResult);
                result.ThrowIfError();
                return OUTResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Set_TriggerModel(
                    Conversion.ToHandle(this),
                    value).ThrowIfError();
            }
        }
        /// <summary>
        /// Both directions marshal the bool as one byte, per the MarshalAs attributes on the
        /// imports.
        /// </summary>
        public override bool TriggerEnabled
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Boolean OUTResult;
                var result =
                    InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Get_TriggerEnabled(
                        Conversion.ToHandle(this),
                        out OUTResult);
                result.ThrowIfError();
                return OUTResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Set_TriggerEnabled(
                    Conversion.ToHandle(this),
                    value).ThrowIfError();
            }
        }
        /// <summary>
        /// Throws ObjectDisposedException on a null handle. Otherwise it converts the native nint
        /// result with Conversion.GetString.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            nint OUTResult;
                var result =
                    InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_ToString_(
                        Conversion.ToHandle(this),
                        out OUTResult);
            result.ThrowIfError();
            return Conversion.GetString(OUTResult);
        }

        /// <summary>
        /// Separate wrappers over the same native address produce equal hashes.
        /// </summary>
        public override Int32 GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // address is unique per object instance
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality is decided by the native address, for objects of this type.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // Rejects null and other types without touching any handle. Otherwise a hash mismatch
            // returns false early and the addresses decide. If either handle is null, GetHashCode
            // throws ObjectDisposedException.
            if (!(obj is AcqTriggerGigE other))
            {
                return false;
            }

            // equality is based on hash code and address
            return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }

        /// <summary>
        /// Both null gives true and only a null gives false. A null b reaches Equals and yields
        /// false.
        /// </summary>
        public static bool operator ==(
            AcqTriggerGigE a, 
            AcqTriggerGigE b)
        {

            // Calling == here would re-enter this operator.
            if (ReferenceEquals(a, null))
            {
                return ReferenceEquals(b, null);
            }
            return a.Equals(b);
        }

        /// <summary>
        /// The negation of ==, with the same null and ObjectDisposedException cases.
        /// </summary>
        public static bool operator !=(AcqTriggerGigE a, AcqTriggerGigE b)
        {
            return !(a == b);
        }

        /// <summary>
        /// P/Invoke declarations with explicit EntryPoint names. Each returns an InstanceData
        /// status for ThrowIfError, with values passed in or out by parameter.
        /// </summary>
        private class InteropSupport
        {
            #region DLL Imports
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_(
                nint acqFifo,
                out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Construct_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Construct_(
                out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Get_TriggerModel")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Get_TriggerModel(
                nint instance,
                out AcqTriggerModelConstants _OutResult_);
            /// <summary>
            /// UnmanagedType.I1 reads the result as a one-byte bool rather than the default
            /// four-byte BOOL.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Get_TriggerEnabled")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Get_TriggerEnabled(
                nint instance,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out Boolean _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Set_TriggerModel")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Set_TriggerModel(
                nint instance,
                AcqTriggerModelConstants value);
            /// <summary>
            /// The setter also marshals the value as one byte, matching the getter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Set_TriggerEnabled")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_Set_TriggerEnabled(
                nint instance,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] Boolean value);
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_ToString_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqTriggerGigE_ToString_(
                nint instance, 
                out nint _OutResult_);
            #endregion
        }
    }
}
