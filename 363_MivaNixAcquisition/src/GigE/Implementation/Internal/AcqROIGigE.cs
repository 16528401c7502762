/*
 * Wraps a native object as an AcqROIBase, forwarding ROIMode, the x/y/width/height rectangle and
 * the mode-support query to entry points in MivaNix.Acquisition.ffi.dll. A public constructor
 * creates the native instance, with or without an AcqFifoGigE, and stores the returned
 * InstanceData in an InteropHandle. Each override checks that handle, passes
 * Conversion.ToHandle(this) to the matching InteropSupport call, and runs the returned status
 * through ThrowIfError. Two wrappers count as equal when they hold the same native address.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Acquisition.Implementation.Internal;

namespace MivaNix.Acquisition.GigE.Implementation.Internal
{
    public sealed class AcqROIGigE : AcqROIBase, IObject
    {
        /// <summary>
        /// Assigned only in a constructor. It is null only when the internal constructor was given
        /// null, and then every override throws ObjectDisposedException.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Overrides the base Handle, so code working through AcqROIBase gets this native handle;
        /// the equality members read the address through it.
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// The InteropHandle is created only after the status has passed ThrowIfError, so a failed
        /// native construction returns no wrapper.
        /// </summary>
        public AcqROIGigE(
            AcqFifoGigE acqFifo
            )
        {
            
            InstanceData instanceData;
            var result =
                InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_(
                    Conversion.ToHandle(acqFifo),
                    out instanceData);
            result.ThrowIfError();
            _interopHandle = new InteropHandle(instanceData);
        }

        /// <summary>
        /// Follows the same steps as the fifo constructor, with no fifo handle passed to native
        /// code.
        /// </summary>
        public AcqROIGigE(
            )
        {
            
            InstanceData instanceData;
            var result =
                InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_Construct_(
                    out instanceData);
            result.ThrowIfError();
            _interopHandle = new InteropHandle(instanceData);
        }

        /// <summary>
        /// Stores the given handle without any native call.
        /// </summary>
        internal AcqROIGigE(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// The enum value is forwarded in both directions without a managed check. The setter does
        /// not consult IsROIModeSupported.
        /// </summary>
        public override AcqROIModeConstants ROIMode
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                AcqROIModeConstants OUTResult;
                var result =
                    InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_Get_ROIMode(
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

               InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_Set_ROIMode(
                    Conversion.ToHandle(this),
                    value).ThrowIfError();
            }
        }

        /// <summary>
        /// Throws ObjectDisposedException on a null handle rather than returning a fallback. The
        /// native nint result is converted by Conversion.GetString.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            nint OUTResult;
                var result =
                    InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_ToString_(
                        Conversion.ToHandle(this),
                        out OUTResult);
            result.ThrowIfError();
            return Conversion.GetString(OUTResult);
        }

        /// <summary>
        /// A single native call fills all four out values, so they come from one read rather than
        /// four separate ones.
        /// </summary>
        public override void GetROIXYWidthHeight(
            out Int32 x, 
            out Int32 y, 
            out Int32 width, 
            out Int32 height)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_GetROIXYWidthHeight_0_int32_t_ref__1_int32_t_ref__2_int32_t_ref__3_int32_t_ref_const_(
            Conversion.ToHandle(this),
                out x,
                out y,
                out width,
                out height).ThrowIfError();
        }

        /// <summary>
        /// Example: SetROIXYWidthHeight(16, 8, 640, 480) sends 16, 8, 640 and 480 in one call, in
        /// the order x, y, width, height. No bounds are checked here, so zero or negative values
        /// pass through unchanged.
        /// </summary>
        public override void SetROIXYWidthHeight(
            Int32 x, 
            Int32 y, 
            Int32 width, 
            Int32 height)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_SetROIXYWidthHeight_0_int32_t_1_int32_t_2_int32_t_3_int32_t(
            Conversion.ToHandle(this),
                x,
                y,
                width,
                height).ThrowIfError();
        }
        /// <summary>
        /// Queries one mode per call and does not change ROIMode, so a caller can test a mode
        /// before assigning it.
        /// </summary>
        public override bool IsROIModeSupported(
            AcqROIModeConstants mode)
        {

            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Marshalled back as a single byte, as the MarshalAs attribute on the import declares.
            Boolean OutResult;
            var result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_IsROIModeSupported_0_MivaNix_Acquisition_AcqROIModeConstants(
                Conversion.ToHandle(this),
                mode,
                out OutResult);
            result.ThrowIfError();

            return OutResult;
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
        /// Only a wrapper at the same native address counts as equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // Rejects null and other types at once. Otherwise a hash mismatch returns false early,
            // and the address comparison then decides. If either handle is null, GetHashCode
            // throws ObjectDisposedException.
            if (!(obj is AcqROIGigE other))
            {
                return false;
            }

            // equality is based on hash code and address
            return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }

        /// <summary>
        /// Both null gives true and only a null gives false. A null b reaches Equals, which returns
        /// false.
        /// </summary>
        public static bool operator ==(
            AcqROIGigE a, 
            AcqROIGigE b)
        {

            // Using == here would call this operator again and recurse.
            if (ReferenceEquals(a, null))
            {
                return ReferenceEquals(b, null);
            }
            return a.Equals(b);
        }

        public static bool operator !=(AcqROIGigE a, AcqROIGigE b)
        {
            return !(a == b);
        }

        /// <summary>
        /// P/Invoke declarations bound by explicit EntryPoint names. Each returns an InstanceData
        /// that the wrapper checks with ThrowIfError.
        /// </summary>
        private class InteropSupport
        {
            #region DLL Imports
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_(
                nint acqFifo,
                out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_Construct_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_Construct_(
                out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_Get_ROIMode")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_Get_ROIMode(
                nint instance,
                out AcqROIModeConstants _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_Set_ROIMode")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_Set_ROIMode(
                nint instance,
                AcqROIModeConstants mode);
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_ToString_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_ToString_(
                nint instance, 
                out nint _OutResult_);
            /// <summary>
            /// The four rectangle values come back as out Int32 parameters in x, y, width, height
            /// order.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_GetROIXYWidthHeight_0_int32_t_ref__1_int32_t_ref__2_int32_t_ref__3_int32_t_ref_const_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_GetROIXYWidthHeight_0_int32_t_ref__1_int32_t_ref__2_int32_t_ref__3_int32_t_ref_const_(
                nint instance,
                out Int32 x,
                out Int32 y,
                out Int32 width,
                out Int32 height);
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_SetROIXYWidthHeight_0_int32_t_1_int32_t_2_int32_t_3_int32_t")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_SetROIXYWidthHeight_0_int32_t_1_int32_t_2_int32_t_3_int32_t(
                nint instance,
                Int32 x,
                Int32 y,
                Int32 width,
                Int32 height);
            /// <summary>
            /// UnmanagedType.I1 marshals the result as a one-byte bool instead of the default
            /// four-byte Win32 BOOL.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_IsROIModeSupported_0_MivaNix_Acquisition_AcqROIModeConstants")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqROIGigE_IsROIModeSupported_0_MivaNix_Acquisition_AcqROIModeConstants(
                nint instance,
                AcqROIModeConstants mode,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out Boolean _OutResult_);
            #endregion
        }
    }
}
