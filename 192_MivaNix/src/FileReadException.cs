/*
 * Presents a native error object to managed callers as a VisionException, holding only a handle to
 * it. Reads of Code and Message and calls to ToString are forwarded to the native library with the
 * handle as the instance pointer. The returned status is checked before any result is used. Two
 * wrappers are equal when their handles share an address.
 */
namespace MivaNix {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    public sealed class FileReadException:VisionException, IObject {

        private InteropHandle _interopHandle;
        /// <summary>
        /// Exposes the stored handle through its interface type. The hashing and equality members
        /// read the address from it.
        /// </summary>
        public override IInteropHandle Handle => _interopHandle;

        internal FileReadException(InteropHandle handle) {
            _interopHandle = handle; 
        }

        public override VisionExceptionCodes Code {
            get {
                if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
                InstanceData exception;
                
                VisionExceptionCodes _OutResult_;
                // Conversion.ToHandle turns this object into the IntPtr instance argument that the
                // native entry point takes, and the code is written to the out variable.
                exception = InteropSupport.MivaNix_FileReadException_Get_Code(Conversion.ToHandle((IObject)this), out _OutResult_);
                
                exception.ThrowIfError();
                
                return _OutResult_;
            }
        
        }

        public override string Message {
            get {
                if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
                InstanceData exception;
                
                nint _OutResult_;
                exception = InteropSupport.MivaNix_FileReadException_Get_Message(Conversion.ToHandle((IObject)this), out _OutResult_);
                
                exception.ThrowIfError();
                
                // The native call only supplies a pointer. Conversion.GetString builds the managed
                // string returned to the caller.
                return Conversion.GetString(_OutResult_);
            }
        
        }

        public override string ToString() {
            if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
            InstanceData exception;
            
            nint _OutResult_;
            exception = InteropSupport.MivaNix_FileReadException_ToString_(Conversion.ToHandle((IObject)this), out _OutResult_);
            
            exception.ThrowIfError();
            
            return Conversion.GetString(_OutResult_);
        }

        public override int GetHashCode() {
            if (Handle==null) { throw new ObjectDisposedException("Handle"); }
 
            return Handle.Address.GetHashCode();
        
        }

        public override bool Equals(object obj) {
            if (!(obj is FileReadException other)) { return false; }
            
            // Any object that is not a FileReadException, including null, returns false at once.
            // Otherwise the hashes are compared first and the addresses settle it; a disposed
            // other throws from its GetHashCode.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(FileReadException a, FileReadException b) {
            
            if ((object)a == null) {
                return ((object)b == null);
            }
            
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so its null handling matches exactly.
        /// </summary>
        public static bool operator !=(FileReadException a, FileReadException b) {
            return !(a==b);
        }

        /// <summary>
        /// The method names double as the native export names, so they must match the symbols the
        /// library exports.
        /// </summary>
        private class InteropSupport {
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_FileReadException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);
            

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_FileReadException_Get_Message(IntPtr instance, out IntPtr _OutResult_);
            

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_FileReadException_ToString_(IntPtr instance, out IntPtr _OutResult_);
        
        }

    }
}
