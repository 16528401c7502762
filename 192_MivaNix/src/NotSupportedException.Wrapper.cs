/*
 * Surfaces a native exception object as a sealed VisionException subtype that stores nothing but
 * its handle. Every member guards against a null handle with ObjectDisposedException, then
 * forwards the handle to a native call, checks the status and converts the result. No value is
 * cached, so each read asks the native side again. Two wrappers are equal exactly when their
 * handles point at the same native address.
 */
namespace MivaNix {
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;

    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    public sealed class NotSupportedException : VisionException, IObject {

        /// <summary>
        /// This is the only field, and all behavior flows from it; null makes every member throw
        /// ObjectDisposedException.
        /// </summary>
        private InteropHandle _interopHandle;
        public override IInteropHandle Handle => _interopHandle;

        /// <summary>
        /// Internal constructor; the handle passed here becomes the identity that GetHashCode and
        /// Equals use.
        /// </summary>
        internal NotSupportedException(InteropHandle handle) {
            _interopHandle = handle;
        }

        public override VisionExceptionCodes Code {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // Status and value come back separately; the value is returned only after the
                // status check passes.
                var result = InteropSupport.MivaNix_NotSupportedException_Get_Code(Conversion.ToHandle(this), out VisionExceptionCodes _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        public override String Message {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var result = InteropSupport.MivaNix_NotSupportedException_Get_Message(Conversion.ToHandle(this), out IntPtr _OutResult_);
                result.ThrowIfError();
                // Conversion.GetString turns the native pointer into the managed message.
                return Conversion.GetString(_OutResult_);
            }
        }

        public override String ToString() {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            var result = InteropSupport.MivaNix_NotSupportedException_ToString_(Conversion.ToHandle(this), out IntPtr _OutResult_);
            result.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        public override int GetHashCode() {
            // equal for objects wrapping the same unmanaged object
            if (Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // The hash depends only on the native address, not on Code or Message.
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// A null or differently typed argument gives false, while a disposed argument of this type
        /// throws from its GetHashCode.
        /// </summary>
        public override bool Equals(Object obj) {
            if (!(obj is NotSupportedException other)) {
                // an object is never equal to null
                return false;
            }
            // if equals is called, assume this class will be wrapped for the hashcode check
            // as long as any implementation of hashcode does return 'x.GetType() == this.GetType() && x.Handle == this.Handle' somehow
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        public static bool operator ==(NotSupportedException a, NotSupportedException b) {
            if ((object)a == null) {
                // null cannot wrap an object, so is only equal to another null
                return (object)b == null;
            }
            // A null b reaches Equals and returns false there, because null fails the type test.
            return a.Equals(b);
        }
        /// <summary>
        /// Defined through == so the two operators can never disagree.
        /// </summary>
        public static bool operator !=(NotSupportedException a, NotSupportedException b) {
            return !(a == b);
        }
        /// <summary>
        /// Private P/Invoke bindings, one per forwarded member, each taking the handle first and
        /// returning a status.
        /// </summary>
        private class InteropSupport {
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_NotSupportedException_Get_Code(
                /* nint */ IntPtr instance, 
                out VisionExceptionCodes _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_NotSupportedException_Get_Message(
                /* nint */ IntPtr instance, 
                out /* nint */ IntPtr _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_NotSupportedException_ToString_(
                /* nint */ IntPtr instance, 
                out /* nint */ IntPtr _OutResult_);

        }
    }
}
