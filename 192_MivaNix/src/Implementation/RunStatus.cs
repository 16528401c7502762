/*
 * Wraps a native run-status object, holding a result, a message, a processing time and a total
 * time, and forwards every read to functions exported from MivaNix.Core.ffi.dll. Each native call
 * returns a status that is checked with ThrowIfError before the out result is used; the value
 * itself comes back through an out parameter. The wrapper keeps only an interop handle, and every
 * member checks it for null and throws ObjectDisposedException. Equality and hashing follow the
 * native address, so two wrappers around the same native object compare equal.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.Implementation
{
    public sealed class RunStatus : ShareableBase, IRunStatus, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The wrapper's only state; when it is null, every member below throws
        /// ObjectDisposedException.
        /// </summary>
        private InteropHandle _interopHandle;

        public override IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        public RunStatus()
        {
            InstanceData instance;
            // The status is checked before the handle is built, so a failed native construction
            // throws and no wrapper is left holding a handle.
            InstanceData status = InteropSupport.MivaNix_Implementation_RunStatus_Construct_(out instance);
            status.ThrowIfError();
            _interopHandle = new InteropHandle(instance);
        }

        /// <summary>
        /// Creates and fills the native status in one call with the given result, message and
        /// times.
        /// </summary>
        public RunStatus(ToolResultConstants result, string message, double processingTime, double totalTime)
        {
            InstanceData instance;
            InstanceData status = InteropSupport.MivaNix_Implementation_RunStatus_Construct_0_MivaNix_ToolResultConstants_1_const_std_string_ref__2_double_3_double(
                result, message, processingTime, totalTime, out instance);
            status.ThrowIfError();
            _interopHandle = new InteropHandle(instance);
        }

        /// <summary>
        /// Wraps an existing native object without a construct call, for code in this assembly that
        /// already holds a handle.
        /// </summary>
        internal RunStatus(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        public string Message
        {
            get
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                IntPtr value;
                // The native getter returns a string pointer, which Conversion.GetString turns
                // into a managed string. The instance pointer passed in comes from this wrapper
                // via Conversion.ToHandle.
                InstanceData status = InteropSupport.MivaNix_Implementation_RunStatus_Get_Message(
                    Conversion.ToHandle((Cognex.Rbbt.IObject)this), out value);
                status.ThrowIfError();
                return Conversion.GetString(value);
            }
        }

        public double ProcessingTime
        {
            get
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                double value;
                InstanceData status = InteropSupport.MivaNix_Implementation_RunStatus_Get_ProcessingTime(
                    Conversion.ToHandle((Cognex.Rbbt.IObject)this), out value);
                status.ThrowIfError();
                return value;
            }
        }

        public ToolResultConstants Result
        {
            get
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                ToolResultConstants value;
                // Same pattern as the other getters; the native side writes the enum value
                // directly into the out parameter.
                InstanceData status = InteropSupport.MivaNix_Implementation_RunStatus_Get_Result(
                    Conversion.ToHandle((Cognex.Rbbt.IObject)this), out value);
                status.ThrowIfError();
                return value;
            }
        }

        public double TotalTime
        {
            get
            {
                if ((object)_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                double value;
                InstanceData status = InteropSupport.MivaNix_Implementation_RunStatus_Get_TotalTime(
                    Conversion.ToHandle((Cognex.Rbbt.IObject)this), out value);
                status.ThrowIfError();
                return value;
            }
        }

        public override string ToString()
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            IntPtr value;
            InstanceData status = InteropSupport.MivaNix_Implementation_RunStatus_ToString_(
                Conversion.ToHandle((Cognex.Rbbt.IObject)this), out value);
            status.ThrowIfError();
            return Conversion.GetString(value);
        }

        public override TypeMeta GetTypeMeta()
        {
            if ((object)_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData value;
            // Type metadata comes back as an InstanceData, which Conversion.GetObject maps to a
            // TypeMeta object.
            InstanceData status = InteropSupport.MivaNix_Implementation_RunStatus_GetTypeMeta_const_(
                Conversion.ToHandle((Cognex.Rbbt.IObject)this), out value);
            status.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(value);
        }

        public override int GetHashCode()
        {
            // Hashes the native address rather than the wrapper reference, which keeps it
            // consistent with Equals. A null handle throws instead of hashing.
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Only another RunStatus wrapping the same native address is treated as equal.
            RunStatus other = obj as RunStatus;
            if ((object)other == null)
                return false;
            // Comparing hash codes first rejects most mismatches cheaply, and the address
            // comparison then decides. Because GetHashCode throws on a null handle, comparing
            // against a wrapper whose handle is null throws ObjectDisposedException rather than
            // returning false.
            return other.GetHashCode() == GetHashCode() && Handle.Address.Equals(other.Handle.Address);
        }

        public static bool operator ==(RunStatus a, RunStatus b)
        {
            // The cast to object avoids recursing into this operator. Two nulls are equal and null
            // against a non-null is unequal; otherwise Equals decides.
            if ((object)a == null)
                return (object)b == null;
            return a.Equals(b);
        }

        public static bool operator !=(RunStatus a, RunStatus b)
        {
            return !(a == b);
        }

        /// <summary>
        /// P/Invoke declarations; every entry point returns an InstanceData status and passes its
        /// real result through the last out parameter.
        /// </summary>
        private class InteropSupport
        {
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_RunStatus_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_RunStatus_Construct_(
                out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            /// <summary>
            /// The message string is marshaled to native code as UTF-8.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_RunStatus_Construct_0_MivaNix_ToolResultConstants_1_const_std_string_ref__2_double_3_double")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_RunStatus_Construct_0_MivaNix_ToolResultConstants_1_const_std_string_ref__2_double_3_double(
                ToolResultConstants result, 
                [MarshalAs(UnmanagedType.LPUTF8Str)] string message, 
                double processingTime, 
                double totalTime, 
                out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_RunStatus_Get_Message")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_RunStatus_Get_Message(
                System.IntPtr instance,
                out System.IntPtr _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_RunStatus_Get_ProcessingTime")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_RunStatus_Get_ProcessingTime(
                System.IntPtr instance,
                out double _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_RunStatus_Get_Result")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_RunStatus_Get_Result(
                System.IntPtr instance,
                out ToolResultConstants _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_RunStatus_Get_TotalTime")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_RunStatus_Get_TotalTime(
                System.IntPtr instance,
                out double _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_RunStatus_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_RunStatus_ToString_(
                System.IntPtr instance,
                out System.IntPtr _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_RunStatus_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_RunStatus_GetTypeMeta_const_(
                System.IntPtr instance,
                out Cognex.Rbbt.Interop.InstanceData _OutResult_);
        }
    }
}
