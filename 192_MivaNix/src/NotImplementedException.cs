/*
 * Wraps an error object held by the native library as a managed VisionException, keeping only its
 * handle. Code, Message and ToString forward to native entry points, check the returned status and
 * then return the out result, converting native string pointers to managed strings. Equality and
 * hashing compare handle addresses rather than references.
 */
namespace MivaNix {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    /// <summary>
    /// Inside this namespace the name refers to this class, not to the one from System, because
    /// members of the enclosing namespace are found before imported ones.
    /// </summary>
    public sealed class NotImplementedException:VisionException, IObject {

        private InteropHandle _interopHandle;
        public override IInteropHandle Handle => _interopHandle;

        internal NotImplementedException(InteropHandle handle) {
            _interopHandle = handle; 
        }

        /// <summary>
        /// The value is fetched from native code on each read after the null-handle check, with no
        /// managed copy kept.
        /// </summary>
        public override VisionExceptionCodes Code {
            get {
                if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
                InstanceData exception;
                
                VisionExceptionCodes _OutResult_;
                exception = InteropSupport.MivaNix_NotImplementedException_Get_Code(Conversion.ToHandle((IObject)this), out _OutResult_);
                
                // The status is checked before the out value is used, so a failure from the native
                // side surfaces as an exception here.
                exception.ThrowIfError();
                
                return _OutResult_;
            }
        
        }

        public override string Message {
            get {
                if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
                InstanceData exception;
                
                nint _OutResult_;
                exception = InteropSupport.MivaNix_NotImplementedException_Get_Message(Conversion.ToHandle((IObject)this), out _OutResult_);
                
                exception.ThrowIfError();
                
                // Conversion.GetString turns the pointer returned through the out parameter into
                // the managed string.
                return Conversion.GetString(_OutResult_);
            }
        
        }

        public override string ToString() {
            if (_interopHandle==null) { throw new ObjectDisposedException("Handle"); }
 
            InstanceData exception;
            
            nint _OutResult_;
            exception = InteropSupport.MivaNix_NotImplementedException_ToString_(Conversion.ToHandle((IObject)this), out _OutResult_);
            
            exception.ThrowIfError();
            
            return Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// Hashes only the address, matching Equals, and throws for a null handle instead of
        /// returning a hash.
        /// </summary>
        public override int GetHashCode() {
            if (Handle==null) { throw new ObjectDisposedException("Handle"); }
 
            return Handle.Address.GetHashCode();
        
        }

        public override bool Equals(object obj) {
            if (!(obj is NotImplementedException other)) { return false; }
            
            // If the other object's handle is null, its GetHashCode throws
            // ObjectDisposedException. Two distinct wrappers whose handles share an address return
            // true.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(NotImplementedException a, NotImplementedException b) {
            
            // Reference tests on both operands, so two nulls are equal. A null right side with a
            // non-null left side goes to Equals and yields false.
            if ((object)a == null) {
                return ((object)b == null);
            }
            
            return a.Equals(b);
        }

        public static bool operator !=(NotImplementedException a, NotImplementedException b) {
            return !(a==b);
        }

        /// <summary>
        /// The names of these methods are the export names looked up in the native library, so they
        /// must stay in step with it.
        /// </summary>
        private class InteropSupport {
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_NotImplementedException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);
            

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_NotImplementedException_Get_Message(IntPtr instance, out IntPtr _OutResult_);
            

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_NotImplementedException_ToString_(IntPtr instance, out IntPtr _OutResult_);
        
        }

    }
}
