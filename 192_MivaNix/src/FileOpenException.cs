/*
 * Exposes a native error object as a managed VisionException whose data stays on the native side.
 * Each property and ToString checks for a null handle, calls the native library through
 * InteropSupport, checks the returned status and returns the out value. Nothing is cached, so
 * every read crosses the interop boundary again. Identity is the handle's address.
 */
namespace MivaNix {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    public sealed class FileOpenException:VisionException, IObject {

        private InteropHandle _interopHandle;
        public override IInteropHandle Handle => _interopHandle;

        internal FileOpenException(InteropHandle handle) {
            _interopHandle = handle; 
        }

        /// <summary>
        /// The code is read fresh from native code on every access, and the enum arrives through
        /// the out parameter without any conversion.
        /// </summary>
        public override VisionExceptionCodes Code {
            get {
                if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
                InstanceData exception;
                
                VisionExceptionCodes _OutResult_;
                exception = InteropSupport.MivaNix_FileOpenException_Get_Code(Conversion.ToHandle((IObject)this), out _OutResult_);
                
                // This check must follow the call and precede the return, so the out value is only
                // handed back once it passes.
                exception.ThrowIfError();
                
                return _OutResult_;
            }
        
        }

        public override string Message {
            get {
                if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
                InstanceData exception;
                
                nint _OutResult_;
                exception = InteropSupport.MivaNix_FileOpenException_Get_Message(Conversion.ToHandle((IObject)this), out _OutResult_);
                
                exception.ThrowIfError();
                
                return Conversion.GetString(_OutResult_);
            }
        
        }

        /// <summary>
        /// Returns the native library's text for the error rather than the base Exception
        /// formatting, after the same disposed and status checks.
        /// </summary>
        public override string ToString() {
            if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
            InstanceData exception;
            
            nint _OutResult_;
            exception = InteropSupport.MivaNix_FileOpenException_ToString_(Conversion.ToHandle((IObject)this), out _OutResult_);
            
            exception.ThrowIfError();
            
            return Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// Hashes the handle's address to match Equals, so equal wrappers share a hash. A null
        /// handle throws instead.
        /// </summary>
        public override int GetHashCode() {
            if (Handle==null) { throw new ObjectDisposedException("Handle"); }
 
            return Handle.Address.GetHashCode();
        
        }

        public override bool Equals(object obj) {
            if (!(obj is FileOpenException other)) { return false; }
            
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(FileOpenException a, FileOpenException b) {
            
            // The object casts force reference comparison, so this null test does not call the
            // overloaded operator again.
            if ((object)a == null) {
                return ((object)b == null);
            }
            
            return a.Equals(b);
        }

        public static bool operator !=(FileOpenException a, FileOpenException b) {
            return !(a==b);
        }

        /// <summary>
        /// Each native entry point returns an InstanceData status and writes its real result
        /// through the out parameter.
        /// </summary>
        private class InteropSupport {
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_FileOpenException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);
            

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_FileOpenException_Get_Message(IntPtr instance, out IntPtr _OutResult_);
            

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_FileOpenException_ToString_(IntPtr instance, out IntPtr _OutResult_);
        
        }

    }
}
