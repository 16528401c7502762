/*
 * Wraps an error object owned by the native library as a managed VisionException. Code, Message
 * and ToString each pass this object's handle to a native entry point, check the returned status,
 * and only then use the out value. Equality and hashing rest on the handle's address, so two
 * wrappers over one native object compare equal.
 */
namespace MivaNix {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    /// <summary>
    /// Inside this namespace the name resolves to this class, not to the one from System, because
    /// members of the enclosing namespace are found before imported ones.
    /// </summary>
    public sealed class ArgumentOutOfRangeException:VisionException, IObject {

        /// <summary>
        /// This is the wrapper's only state. When it is null, each accessor throws
        /// ObjectDisposedException rather than calling native code.
        /// </summary>
        private InteropHandle _interopHandle;
        public override IInteropHandle Handle => _interopHandle;

        internal ArgumentOutOfRangeException(InteropHandle handle) {
            _interopHandle = handle; 
        }

        public override VisionExceptionCodes Code {
            get {
                if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
                InstanceData exception;
                
                VisionExceptionCodes _OutResult_;
                exception = InteropSupport.MivaNix_ArgumentOutOfRangeException_Get_Code(Conversion.ToHandle((IObject)this), out _OutResult_);
                
                // The status is checked before the out value is returned, so a failure reported by
                // the native call surfaces here instead of as a code.
                exception.ThrowIfError();
                
                return _OutResult_;
            }
        
        }

        public override string Message {
            get {
                if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
                InstanceData exception;
                
                nint _OutResult_;
                exception = InteropSupport.MivaNix_ArgumentOutOfRangeException_Get_Message(Conversion.ToHandle((IObject)this), out _OutResult_);
                
                exception.ThrowIfError();
                
                // The native side hands back a pointer to the text, which Conversion.GetString
                // turns into a managed string.
                return Conversion.GetString(_OutResult_);
            }
        
        }

        public override string ToString() {
            if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
            InstanceData exception;
            
            nint _OutResult_;
            exception = InteropSupport.MivaNix_ArgumentOutOfRangeException_ToString_(Conversion.ToHandle((IObject)this), out _OutResult_);
            
            exception.ThrowIfError();
            
            return Conversion.GetString(_OutResult_);
        }

        public override int GetHashCode() {
            if (Handle==null) { throw new ObjectDisposedException("Handle"); }
 
            return Handle.Address.GetHashCode();
        
        }

        public override bool Equals(object obj) {
            if (!(obj is ArgumentOutOfRangeException other)) { return false; }
            
            // other.GetHashCode() runs first, so a disposed other throws ObjectDisposedException.
            // Otherwise the address comparison decides, and two distinct wrappers built from
            // handles at one address return true.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(ArgumentOutOfRangeException a, ArgumentOutOfRangeException b) {
            
            // Two nulls are equal, and a null left side never equals a non-null right side. A null
            // right side reaches Equals, whose type pattern returns false.
            if ((object)a == null) {
                return ((object)b == null);
            }
            
            return a.Equals(b);
        }

        public static bool operator !=(ArgumentOutOfRangeException a, ArgumentOutOfRangeException b) {
            return !(a==b);
        }

        /// <summary>
        /// No EntryPoint is set, so the runtime finds each export by its method name, and renaming
        /// these methods breaks the lookup.
        /// </summary>
        private class InteropSupport {
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ArgumentOutOfRangeException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);
            

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ArgumentOutOfRangeException_Get_Message(IntPtr instance, out IntPtr _OutResult_);
            

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ArgumentOutOfRangeException_ToString_(IntPtr instance, out IntPtr _OutResult_);
        
        }

    }
}
