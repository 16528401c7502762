/*
 * Wraps a native error object as a managed VisionException. Code, Message and ToString pass the
 * handle to the native library, check the returned status and return the out value. Equals tests
 * both handles for null before comparing addresses, so comparing with a disposed wrapper on either
 * side throws ObjectDisposedException.
 */
namespace MivaNix {
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    /// <summary>
    /// Inside this namespace the name resolves to this class, not to the one imported from
    /// System.Collections.Generic, because members of the enclosing namespace are found before
    /// imported ones.
    /// </summary>
    public sealed class KeyNotFoundException:VisionException, IObject {

        private InteropHandle _interopHandle;
        public override IInteropHandle Handle => _interopHandle;

        internal KeyNotFoundException(InteropHandle handle) {
            _interopHandle = handle; 
        }

        public override VisionExceptionCodes Code {
            get {
                if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
                InstanceData exception;
                
                VisionExceptionCodes _OutResult_;
                // The handle goes in as the instance pointer, and the code comes back through the
                // out variable.
                exception = InteropSupport.MivaNix_KeyNotFoundException_Get_Code(Conversion.ToHandle((IObject)this), out _OutResult_);
                
                // This check runs before the return, so a status that reports failure ends the
                // getter with an exception.
                exception.ThrowIfError();
                
                return _OutResult_;
            }
        
        }

        public override string Message {
            get {
                if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
                InstanceData exception;
                
                nint _OutResult_;
                exception = InteropSupport.MivaNix_KeyNotFoundException_Get_Message(Conversion.ToHandle((IObject)this), out _OutResult_);
                
                exception.ThrowIfError();
                
                // Turns the returned native pointer into the managed message text.
                return Conversion.GetString(_OutResult_);
            }
        
        }

        public override string ToString() {
            if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
            InstanceData exception;
            
            nint _OutResult_;
            exception = InteropSupport.MivaNix_KeyNotFoundException_ToString_(Conversion.ToHandle((IObject)this), out _OutResult_);
            
            exception.ThrowIfError();
            
            return Conversion.GetString(_OutResult_);
        }

        public override int GetHashCode() {
            if (Handle==null) { throw new ObjectDisposedException("Handle"); }
 
            return Handle.Address.GetHashCode();
        
        }

        public override bool Equals(object obj) {
            // Null and any object of another type return false here.
            if (!(obj is KeyNotFoundException other)) { return false; }
            // Both sides are checked, so a disposed wrapper on either side throws instead of being
            // compared.
            if (Handle==null || other.Handle==null) { throw new ObjectDisposedException("Handle"); }
            
            // Equality compares the handle addresses.
            return Handle.Address.Equals(other.Handle.Address);
        }

        /// <summary>
        /// The casts to object keep this null test from calling the overloaded operator again.
        /// </summary>
        public static bool operator ==(KeyNotFoundException a, KeyNotFoundException b) {
            
            if ((object)a == null) {
                return ((object)b == null);
            }
            
            return a.Equals(b);
        }

        public static bool operator !=(KeyNotFoundException a, KeyNotFoundException b) {
            return !(a==b);
        }

        /// <summary>
        /// Each import is bound by its method name, so the names must match the native exports.
        /// </summary>
        private class InteropSupport {
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_KeyNotFoundException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);
            

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_KeyNotFoundException_Get_Message(IntPtr instance, out IntPtr _OutResult_);
            

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_KeyNotFoundException_ToString_(IntPtr instance, out IntPtr _OutResult_);
        
        }

    }
}
