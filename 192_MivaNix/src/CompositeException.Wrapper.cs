/*
 * Wraps a native exception object that carries another VisionException inside it. The instance
 * holds only a handle. Every property and ToString first check that the handle is present, pass it
 * to a native call, check the returned status, and then convert the raw result into a managed
 * value. Equality and hashing go by native address, so two wrappers over the same native object
 * compare equal.
 */
namespace MivaNix {
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;

    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    public sealed class CompositeException : VisionException, IObject {

        /// <summary>
        /// This is the wrapper's only state; every member below treats null as disposed.
        /// </summary>
        private InteropHandle _interopHandle;
        public override IInteropHandle Handle => _interopHandle;

        /// <summary>
        /// Internal, so instances come only from library code; the handle is stored as given, with
        /// no null check here.
        /// </summary>
        internal CompositeException(InteropHandle handle) {
            _interopHandle = handle;
        }

        public VisionException InnerException {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // Conversion.ToHandle turns this wrapper into the pointer the native call expects,
                // and the inner exception comes back as raw instance data.
                var result = InteropSupport.MivaNix_CompositeException_Get_InnerException(Conversion.ToHandle(this), out InstanceData _OutResult_);
                result.ThrowIfError();
                // The raw data becomes a managed VisionException only after the status check has
                // passed.
                return Conversion.GetObject<VisionException>(_OutResult_);
            }
        }

        public override VisionExceptionCodes Code {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var result = InteropSupport.MivaNix_CompositeException_Get_Code(Conversion.ToHandle(this), out VisionExceptionCodes _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        public override String Message {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var result = InteropSupport.MivaNix_CompositeException_Get_Message(Conversion.ToHandle(this), out IntPtr _OutResult_);
                result.ThrowIfError();
                // The native call yields a pointer, which Conversion.GetString turns into a
                // managed string.
                return Conversion.GetString(_OutResult_);
            }
        }

        public override String ToString() {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            var result = InteropSupport.MivaNix_CompositeException_ToString_(Conversion.ToHandle(this), out IntPtr _OutResult_);
            result.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        public override int GetHashCode() {
            // equal for objects wrapping the same unmanaged object
            if (Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // The hash uses Handle.Address alone, so separate wrapper instances over the same
            // native object share a hash.
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// An argument that is null or of another type returns false. Otherwise both hashes are
        /// computed, so a disposed argument or a disposed this throws ObjectDisposedException
        /// instead of returning false.
        /// </summary>
        public override bool Equals(Object obj) {
            if (!(obj is CompositeException other)) {
                // an object is never equal to null
                return false;
            }
            // if equals is called, assume this class will be wrapped for the hashcode check
            // as long as any implementation of hashcode does return 'x.GetType() == this.GetType() && x.Handle == this.Handle' somehow
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        public static bool operator ==(CompositeException a, CompositeException b) {
            if ((object)a == null) {
                // null cannot wrap an object, so is only equal to another null
                return (object)b == null;
            }
            // With a non-null a, Equals handles b: a null b fails the type test and gives false.
            // For example, x == null gives false for a live x, while null == null gives true.
            return a.Equals(b);
        }
        public static bool operator !=(CompositeException a, CompositeException b) {
            return !(a == b);
        }
        /// <summary>
        /// One import per native member. Each takes the handle as its first argument and returns a
        /// status, with the result written through out.
        /// </summary>
        private class InteropSupport {
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_CompositeException_Get_InnerException(
                /* nint */ IntPtr instance, 
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_CompositeException_Get_Code(
                /* nint */ IntPtr instance, 
                out VisionExceptionCodes _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_CompositeException_Get_Message(
                /* nint */ IntPtr instance, 
                out /* nint */ IntPtr _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_CompositeException_ToString_(
                /* nint */ IntPtr instance, 
                out /* nint */ IntPtr _OutResult_);

        }
    }
}
