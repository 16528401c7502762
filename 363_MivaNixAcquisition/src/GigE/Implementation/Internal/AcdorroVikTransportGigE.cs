/*
 * Wraps an object created in MivaNix.Acquisition.ffi.dll and exposes four of its settings as
 * properties: latency level, packet size, maximum packet size and transport timeout. A public
 * constructor asks the native side for a new instance, with or without an AcqFifoGigE, and keeps
 * the returned InstanceData in an InteropHandle. Each accessor turns this wrapper back into a
 * native handle with Conversion.ToHandle, calls the matching entry point in the nested
 * InteropSupport class, and passes the returned status through ThrowIfError before using any out
 * value. Equality and hashing go by the native address in the handle, not by the managed
 * reference.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

/* The following interfaces are implemented:
 * IAcqGigEVisionTransport
 * IObject
*/
namespace MivaNix.Acquisition.GigE.Implementation.Internal
{
    public sealed class AcdorroVikTransportGigE : IAcqGigEVisionTransport, IObject
    {
        /// <summary>
        /// The only state the wrapper holds. It is set once in a constructor and never reassigned,
        /// so it is null only when the internal constructor was given null, and then every accessor
        /// throws ObjectDisposedException.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// GetHashCode and Equals read the native address through this property.
        /// </summary>
        public IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// The fifo reaches native code as an nint from Conversion.ToHandle(acqFifo). The
        /// InteropHandle is built only after the status has passed ThrowIfError, so a failed native
        /// construction returns no wrapper.
        /// </summary>
        public AcdorroVikTransportGigE(
            AcqFifoGigE acqFifo
            )
        {
            
            InstanceData instanceData;
            var result =
                InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_(
                    Conversion.ToHandle(acqFifo),
                    out instanceData);
            result.ThrowIfError();
            _interopHandle = new InteropHandle(instanceData);
        }

        /// <summary>
        /// Follows the same steps as the fifo constructor, but no fifo handle is passed to native
        /// code.
        /// </summary>
        public AcdorroVikTransportGigE(
            )
        {
            
            InstanceData instanceData;
            var result =
                InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Construct_(
                    out instanceData);
            result.ThrowIfError();
            _interopHandle = new InteropHandle(instanceData);
        }

        /// <summary>
        /// Wraps an existing handle exactly as given, without calling native code.
        /// </summary>
        internal AcdorroVikTransportGigE(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Nothing is cached on the managed side, so every read and every write is a separate
        /// native call.
        /// </summary>
        public Int32 LatencyLevel
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Filled by the native call and returned only after the status has passed
                // ThrowIfError.
                Int32 OUTResult;
                var result =
                    InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Get_LatencyLevel(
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

                // No range check is made here; the value goes straight to native code, and the
                // returned status goes to ThrowIfError.
                InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Set_LatencyLevel(
                    Conversion.ToHandle(this),
                    value).ThrowIfError();
            }
        }
        /// <summary>
        /// Uses the same get/set pattern as LatencyLevel. Nothing on the managed side compares the
        /// value with PacketSizeMax.
        /// </summary>
        public Int32 PacketSize
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Int32 OUTResult;
                var result =
                    InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Get_PacketSize(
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

                InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Set_PacketSize(
                    Conversion.ToHandle(this),
                    value).ThrowIfError();
            }
        }
        /// <summary>
        /// Read-only: InteropSupport declares only a getter entry point for it.
        /// </summary>
        public Int32 PacketSizeMax
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Int32 OUTResult;
                var result =
                    InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Get_PacketSizeMax(
                        Conversion.ToHandle(this),
                        out OUTResult);
                result.ThrowIfError();
                return OUTResult;
            }
        }
        /// <summary>
        /// Marshalled as Double in both directions, with the same pattern as the Int32 settings.
        /// </summary>
        public Double TransportTimeout
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Double OUTResult;
                var result =
                    InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Get_TransportTimeout(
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

                InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Set_TransportTimeout(
                    Conversion.ToHandle(this),
                    value).ThrowIfError();
            }
        }
        /// <summary>
        /// Unlike the usual object.ToString, this throws ObjectDisposedException when the handle is
        /// null. Otherwise the native call returns an nint, and Conversion.GetString turns it into
        /// the result.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            nint OUTResult;
                var result =
                    InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_ToString_(
                        Conversion.ToHandle(this),
                        out OUTResult);
            result.ThrowIfError();
            return Conversion.GetString(OUTResult);
        }

        /// <summary>
        /// Two separate managed wrappers around the same native address produce the same hash.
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
        /// Matching native addresses of the same type are taken to mean equality.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // The pattern test also rejects null, so Equals(null) returns false without touching
            // either handle. Otherwise the two hash codes are compared first, which rejects most
            // mismatches quickly, and the addresses then decide. Example: two wrappers made by the
            // internal constructor from handles at the same address are equal, even though
            // ReferenceEquals on them is false. If either handle is null, GetHashCode throws
            // ObjectDisposedException.
            if (!(obj is AcdorroVikTransportGigE other))
            {
                return false;
            }

            // equality is based on hash code and address
            return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }

        /// <summary>
        /// Both null gives true, and only a being null gives false. With a non-null a and a null b,
        /// the call reaches Equals, which returns false.
        /// </summary>
        public static bool operator ==(
            AcdorroVikTransportGigE a, 
            AcdorroVikTransportGigE b)
        {

            // ReferenceEquals is used because a == null would call this operator again and
            // recurse. It also avoids calling Equals on a null a.
            if (ReferenceEquals(a, null))
            {
                return ReferenceEquals(b, null);
            }
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so the same null cases and ObjectDisposedException cases
        /// apply.
        /// </summary>
        public static bool operator !=(AcdorroVikTransportGigE a, AcdorroVikTransportGigE b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Holds the P/Invoke declarations, each bound by an explicit EntryPoint in
        /// MivaNix.Acquisition.ffi.dll. Every one returns an InstanceData that the caller checks
        /// with ThrowIfError, and any results come back through out parameters.
        /// </summary>
        private class InteropSupport
        {
            #region DLL Imports
            /// <summary>
            /// Takes the fifo's native handle as an nint and returns the new instance through the
            /// out InstanceData.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_(
                nint acqFifo,
                out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Construct_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Construct_(
                out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Get_LatencyLevel")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Get_LatencyLevel(
                nint instance,
                out Int32 _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Get_PacketSize")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Get_PacketSize(
                nint instance,
                out Int32 _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Get_PacketSizeMax")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Get_PacketSizeMax(
                nint instance,
                out Int32 _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Get_TransportTimeout")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Get_TransportTimeout(
                nint instance,
                out Double _OutResult_);
            /// <summary>
            /// Setter entry points take the instance handle and the new value by value, and return
            /// only the status.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Set_LatencyLevel")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Set_LatencyLevel(
                nint instance,
                Int32 value);
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Set_PacketSize")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Set_PacketSize(
                nint instance,
                Int32 value);
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Set_TransportTimeout")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_Set_TransportTimeout(
                nint instance,
                Double value);
            /// <summary>
            /// The text comes back as a raw nint; ToString turns it into a managed string with
            /// Conversion.GetString.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_ToString_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcdorroVikTransportGigE_ToString_(
                nint instance, 
                out nint _OutResult_);
            #endregion
        }
    }
}
