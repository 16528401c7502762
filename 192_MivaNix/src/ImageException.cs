/*
 * Wraps a native error object as a managed VisionException without copying its data. Code, Message
 * and ToString each forward to a native entry point, pass the status result through ThrowIfError
 * and then return the out value, converting strings from native pointers. Equality, ==, != and
 * hashing all compare the handle's address.
 */
namespace MivaNix {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    public sealed class ImageException:VisionException, IObject {

        /// <summary>
        /// Only the internal constructor sets this field. A null value makes Code, Message,
        /// ToString and GetHashCode throw ObjectDisposedException.
        /// </summary>
        private InteropHandle _interopHandle;
        public override IInteropHandle Handle => _interopHandle;

        internal ImageException(InteropHandle handle) {
            _interopHandle = handle; 
        }

        public override VisionExceptionCodes Code {
            get {
                if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
                InstanceData exception;
                
                VisionExceptionCodes _OutResult_;
                exception = InteropSupport.MivaNix_ImageException_Get_Code(Conversion.ToHandle((IObject)this), out _OutResult_);
                
                // This check runs before the return, so a failing native call ends in an exception
                // rather than a returned code.
                exception.ThrowIfError();
                
                return _OutResult_;
            }
        
        }

        public override string Message {
            get {
                if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
                InstanceData exception;
                
                nint _OutResult_;
                exception = InteropSupport.MivaNix_ImageException_Get_Message(Conversion.ToHandle((IObject)this), out _OutResult_);
                
                exception.ThrowIfError();
                
                // Converts the text pointer returned by the native call into the managed message
                // string.
                return Conversion.GetString(_OutResult_);
            }
        
        }

        public override string ToString() {
            if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
            InstanceData exception;
            
            nint _OutResult_;
            exception = InteropSupport.MivaNix_ImageException_ToString_(Conversion.ToHandle((IObject)this), out _OutResult_);
            
            exception.ThrowIfError();
            
            return Conversion.GetString(_OutResult_);
        }

        public override int GetHashCode() {
            if (Handle==null) { throw new ObjectDisposedException("Handle"); }
 
            // The hash is built only from the address, so it agrees with Equals and wrappers over
            // one native object hash alike.
            return Handle.Address.GetHashCode();
        
        }

        public override bool Equals(object obj) {
            if (!(obj is ImageException other)) { return false; }
            
            // Returns true only when the other object is an ImageException whose handle has this
            // address. The hash test before it derives from that same address.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(ImageException a, ImageException b) {
            
            // The reference casts avoid re-entering this operator. With a null left side, the
            // result is whether b is also null.
            if ((object)a == null) {
                return ((object)b == null);
            }
            
            return a.Equals(b);
        }

        public static bool operator !=(ImageException a, ImageException b) {
            return !(a==b);
        }

        /// <summary>
        /// The runtime binds each import by its method name because no EntryPoint is given.
        /// </summary>
        private class InteropSupport {
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ImageException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);
            

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ImageException_Get_Message(IntPtr instance, out IntPtr _OutResult_);
            

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ImageException_ToString_(IntPtr instance, out IntPtr _OutResult_);
        
        }

    }
}
