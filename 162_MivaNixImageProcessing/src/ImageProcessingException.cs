/*
 * Wraps a native image-processing error as a managed VisionException. The wrapper holds only an
 * interop handle and fetches Code, Message and ToString from the native library on each call, with
 * no managed copies. Each call first rejects a null handle with ObjectDisposedException, then
 * passes the native status through ThrowIfError before returning the result. Hashing and equality
 * use the handle's native address.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;
using MivaNix;
using MivaNix.ImageProcessing;

namespace MivaNix.ImageProcessing
{
    public sealed class ImageProcessingException :  VisionException,  Cognex.Rbbt.IObject
    {
        /// <summary>
        /// This is the only state the wrapper holds, and the members that reach native code treat a
        /// null value here as disposed.
        /// </summary>
        private InteropHandle _interopHandle;

        public override IInteropHandle Handle { 
            get {
                return _interopHandle;
            }
        }

        /// <summary>
        /// It is internal, so only library code that already holds a native handle creates
        /// instances. The handle is stored without a null check, so a null handle makes later calls
        /// throw ObjectDisposedException.
        /// </summary>
        internal ImageProcessingException(InteropHandle handle) {
            _interopHandle = handle;
        }
    
        /// <summary>
        /// Error code that gives more detail on the cause of exceptions of the
        /// class 'ImageProcessing'.
        /// </summary>
        public override VisionExceptionCodes Code
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                VisionExceptionCodes retVal__Renamed;
                // The native getter writes the code into the out local, and the returned status is
                // checked first, so a native failure is raised instead of returning a code.
                InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageProcessingException_Get_Code(Conversion.ToHandle(this), out retVal__Renamed);
                __out__Renamed.ThrowIfError();
                return retVal__Renamed;
            }
            
        }
        
        /// <summary>
        /// A description for this exception object.
        /// </summary>
        public override string Message
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                IntPtr retVal__Renamed;
                // The message arrives as a native string pointer and is converted by
                // Conversion.GetString after the status check. Nothing is cached, so each read
                // calls into native code again.
                InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageProcessingException_Get_Message(Conversion.ToHandle(this), out retVal__Renamed);
                __out__Renamed.ThrowIfError();
                return Conversion.GetString(retVal__Renamed);
            }
            
        }

        public override string ToString()
        {
            if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
            }
            IntPtr retVal_toStr_Renamed;
            InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageProcessingException_ToString_(Conversion.ToHandle(this), out retVal_toStr_Renamed);
            __out__Renamed.ThrowIfError();
            return Conversion.GetString(retVal_toStr_Renamed);
        }

        /// <summary>
        /// The hash comes from the native address, which keeps it consistent with Equals. Once the
        /// handle is null this throws, so a disposed wrapper cannot go into a hashed collection or
        /// be looked up in one.
        /// </summary>
        public override int GetHashCode() {
            if(Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Both sides go through GetHashCode, so a null handle on either object throws
        /// ObjectDisposedException. A null argument, or one of another type, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(!(obj is ImageProcessingException other)) {
                return false;
            }
            // Equality compares native addresses, so only wrappers of the same native object count
            // as equal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// The casts to object stop the null checks from recursing into this operator. If both are
        /// null the result is true, and if only a is null it is false. Otherwise Equals(b) decides,
        /// and it returns false for a null b because the type pattern fails.
        /// </summary>
        public static bool operator ==(ImageProcessingException a, ImageProcessingException b)
        {
            if(((object) a) == null) {
                return ((object) b) == null;
            }
            return ((object) a).Equals(b);
        }
        
        public static bool operator !=(ImageProcessingException a, ImageProcessingException b)
        {
            return !(a == b);
        }

        private class InteropSupport
        {
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageProcessingException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageProcessingException_Get_Message(System.IntPtr instance, out System.IntPtr _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageProcessingException_ToString_([In] IntPtr instance, out IntPtr _OutResult_);
        }
    }
}
