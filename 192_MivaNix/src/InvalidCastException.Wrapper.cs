/*
 * Wraps a native exception object behind a VisionException and holds only its handle. Code,
 * Message and ToString each check that the handle is set, call the matching native function with
 * it, raise any reported error, and then return the result, converting string pointers with
 * Conversion.GetString. Identity follows the native address: hashing and Equals both compare
 * Handle.Address.
 */
namespace MivaNix {
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;

    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    public sealed class InvalidCastException : VisionException, IObject {

        /// <summary>
        /// Null here means disposed; each accessor checks it before making any native call.
        /// </summary>
        private InteropHandle _interopHandle;
        public override IInteropHandle Handle => _interopHandle;

        /// <summary>
        /// The handle is stored without a check, so a null handle yields a wrapper whose members
        /// all throw ObjectDisposedException.
        /// </summary>
        internal InvalidCastException(InteropHandle handle) {
            _interopHandle = handle;
        }

        public override VisionExceptionCodes Code {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // The code is written straight into a VisionExceptionCodes out parameter, so the
                // managed enum values must match the native ones.
                var result = InteropSupport.MivaNix_InvalidCastException_Get_Code(Conversion.ToHandle(this), out VisionExceptionCodes _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        public override String Message {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var result = InteropSupport.MivaNix_InvalidCastException_Get_Message(Conversion.ToHandle(this), out IntPtr _OutResult_);
                result.ThrowIfError();
                // This is a pointer result, converted to a managed string only after the status
                // check.
                return Conversion.GetString(_OutResult_);
            }
        }

        public override String ToString() {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // ToString is delegated to native code rather than assembled from Code and Message in
            // managed code.
            var result = InteropSupport.MivaNix_InvalidCastException_ToString_(Conversion.ToHandle(this), out IntPtr _OutResult_);
            result.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        public override int GetHashCode() {
            // equal for objects wrapping the same unmanaged object
            if (Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // The hash is based on the address, so two wrappers over one native object land in the
            // same hash bucket.
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Returns false for null or any other type. When the types match, the hash comparison runs
        /// first and the address comparison decides the result.
        /// </summary>
        public override bool Equals(Object obj) {
            if (!(obj is InvalidCastException other)) {
                // an object is never equal to null
                return false;
            }
            // if equals is called, assume this class will be wrapped for the hashcode check
            // as long as any implementation of hashcode does return 'x.GetType() == this.GetType() && x.Handle == this.Handle' somehow
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        public static bool operator ==(InvalidCastException a, InvalidCastException b) {
            if ((object)a == null) {
                // null cannot wrap an object, so is only equal to another null
                return (object)b == null;
            }
            // Equals covers a null b, since null fails its type test.
            return a.Equals(b);
        }
        public static bool operator !=(InvalidCastException a, InvalidCastException b) {
            return !(a == b);
        }
        /// <summary>
        /// These bindings are resolved by method name on first call; each returns a status and
        /// writes its result through out.
        /// </summary>
        private class InteropSupport {
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_InvalidCastException_Get_Code(
                /* nint */ IntPtr instance, 
                out VisionExceptionCodes _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_InvalidCastException_Get_Message(
                /* nint */ IntPtr instance, 
                out /* nint */ IntPtr _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_InvalidCastException_ToString_(
                /* nint */ IntPtr instance, 
                out /* nint */ IntPtr _OutResult_);

        }
    }
}
