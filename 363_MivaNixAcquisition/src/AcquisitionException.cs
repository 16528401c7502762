/*
 * Presents a native acquisition error as a VisionException. Instances come only from the internal
 * constructor, which wraps an existing handle. Code, Message and ToString each fetch their value
 * from the native object through InteropSupport and check the returned InstanceData before using
 * the out value. Hashing and equality follow the native address behind Handle.
 */
namespace MivaNix.Acquisition
{
    using System;
    using Rbbt = Cognex.Rbbt;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    public sealed class AcquisitionException: VisionException, IObject
    {
        /// <summary>
        /// Assigned only by the internal constructor. A null value makes Code, Message and ToString
        /// throw ObjectDisposedException.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }
        /// <summary>
        /// Makes no native call and simply keeps the given handle. No public constructor is
        /// declared, so outside code does not create these directly.
        /// </summary>
        internal AcquisitionException(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
        /// <summary>
        /// Overrides the base Code by asking the native object on every read. The value is never
        /// cached.
        /// </summary>
        public override MivaNix.VisionExceptionCodes Code
        {
        get
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;

            MivaNix.VisionExceptionCodes _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_AcquisitionException_Get_Code(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            managedException.ThrowIfError();
            return (_OutResult_);
        }
        }
        /// <summary>
        /// The message text is fetched as a native pointer and converted by Conversion.GetString
        /// after ThrowIfError. It is re-read on every access.
        /// </summary>
        public override string Message
        {
        get
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;

            System.IntPtr _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_AcquisitionException_Get_Message(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            managedException.ThrowIfError();
            return (Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_));
        }
        }
        /// <summary>
        /// P/Invoke declarations for the three native entry points this type calls. Each returns
        /// InstanceData for the error and delivers its result through the out parameter.
        /// </summary>
        private class InteropSupport
        {
/// return: MivaNix.VisionExceptionCodes
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcquisitionException_Get_Code")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData 
            MivaNix_Acquisition_AcquisitionException_Get_Code(
                    System.IntPtr instance,  
                out MivaNix.VisionExceptionCodes _OutResult_);
/// -return: Cognex.Rbbt.Interop.InstanceData
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcquisitionException_Get_Message")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData
            MivaNix_Acquisition_AcquisitionException_Get_Message(
                    System.IntPtr instance, 
                out System.IntPtr _OutResult_);
/// -return: Cognex.Rbbt.Interop.InstanceData
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcquisitionException_ToString_")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData
            MivaNix_Acquisition_AcquisitionException_ToString_(
                    System.IntPtr instance, 
                out System.IntPtr _OutResult_);
        }
        /// <summary>
        /// Uses the same null check and error check as the properties, then converts the returned
        /// pointer to a string.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;
            System.IntPtr _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_AcquisitionException_ToString_(
                                    Cognex.Rbbt.Interop.Conversion.ToHandle(this),
                                    out _OutResult_);
            managedException.ThrowIfError();
            return Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        /// <summary>
        /// Hashes the native address. It throws ObjectDisposedException when Handle is null.
        /// </summary>
        public override int GetHashCode()
        {
        if (Handle == null)
            throw new System.ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }
        public override bool Equals(System.Object obj)
        {
            // Compares hashes first, then addresses. A null obj or one of another type gives
            // false, while a null handle on either side makes GetHashCode throw.
            return obj is AcquisitionException other && other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        public static bool operator==(AcquisitionException a, AcquisitionException b)
        {
            // The object casts stop this operator from calling itself. Both null counts as equal,
            // one null as unequal, and otherwise Equals decides.
            return null == (object)a ? null == (object)b : a.Equals(b);
        }
        public static bool operator!=(AcquisitionException a, AcquisitionException b)
        {
            return !(a == b);
        }
    }
}
