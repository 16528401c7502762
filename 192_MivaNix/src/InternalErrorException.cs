/*
 * Lets managed code catch and inspect an error object that lives in the native library, as a
 * VisionException subtype. The wrapper keeps a single handle. Code, Message and ToString hand it
 * to native entry points, check the status that comes back, and return the out result. Comparison
 * and hashing are defined by the handle's address.
 */
namespace MivaNix {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    public sealed class InternalErrorException:VisionException, IObject {

        private InteropHandle _interopHandle;
        public override IInteropHandle Handle => _interopHandle;

        internal InternalErrorException(InteropHandle handle) {
            _interopHandle = handle; 
        }

        /// <summary>
        /// Each read makes a fresh native call after the disposed check. No value is stored on the
        /// managed side.
        /// </summary>
        public override VisionExceptionCodes Code {
            get {
                if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
                InstanceData exception;
                
                VisionExceptionCodes _OutResult_;
                exception = InteropSupport.MivaNix_InternalErrorException_Get_Code(Conversion.ToHandle((IObject)this), out _OutResult_);
                
                // A failure reported by the native call surfaces here, before the out value is
                // returned as the error code.
                exception.ThrowIfError();
                
                return _OutResult_;
            }
        
        }

        public override string Message {
            get {
                if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
                InstanceData exception;
                
                nint _OutResult_;
                exception = InteropSupport.MivaNix_InternalErrorException_Get_Message(Conversion.ToHandle((IObject)this), out _OutResult_);
                
                exception.ThrowIfError();
                
                return Conversion.GetString(_OutResult_);
            }
        
        }

        /// <summary>
        /// Overrides the base formatting with text produced natively, going through the same
        /// disposed, call and status steps as Message.
        /// </summary>
        public override string ToString() {
            if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
            InstanceData exception;
            
            nint _OutResult_;
            exception = InteropSupport.MivaNix_InternalErrorException_ToString_(Conversion.ToHandle((IObject)this), out _OutResult_);
            
            exception.ThrowIfError();
            
            return Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// Handle returns the same field the accessors check, so a null handle throws here too
        /// instead of producing a hash.
        /// </summary>
        public override int GetHashCode() {
            if (Handle==null) { throw new ObjectDisposedException("Handle"); }
 
            return Handle.Address.GetHashCode();
        
        }

        public override bool Equals(object obj) {
            if (!(obj is InternalErrorException other)) { return false; }
            
            // Distinct wrapper instances over one native address compare equal. The other object's
            // GetHashCode runs first, so a disposed other throws ObjectDisposedException rather
            // than returning false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(InternalErrorException a, InternalErrorException b) {
            
            // Both sides are compared by reference, so two nulls are equal and a null left side
            // never equals a non-null right side.
            if ((object)a == null) {
                return ((object)b == null);
            }
            
            return a.Equals(b);
        }

        public static bool operator !=(InternalErrorException a, InternalErrorException b) {
            return !(a==b);
        }

        /// <summary>
        /// Entry points are looked up in the native library by method name, since no EntryPoint is
        /// given.
        /// </summary>
        private class InteropSupport {
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_InternalErrorException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);
            

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_InternalErrorException_Get_Message(IntPtr instance, out IntPtr _OutResult_);
            

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_InternalErrorException_ToString_(IntPtr instance, out IntPtr _OutResult_);
        
        }

    }
}
