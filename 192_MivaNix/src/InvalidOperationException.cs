/*
 * Surfaces a native invalid-operation error as a managed VisionException whose data is read live
 * from the native object. Code, Message and ToString share one sequence: reject a null handle,
 * convert this wrapper to its raw pointer, call the InteropSupport function, check the status with
 * ThrowIfError, then return the out value, converting pointers to strings. The handle from the
 * internal constructor is the only state. Hashing, Equals and the comparison operators all reduce
 * to the native address.
 */
namespace MivaNix
{
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    public sealed class InvalidOperationException : VisionException, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The handle is held as given, and a null value is treated as disposed by the guards in
        /// each reader and in GetHashCode.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        /// <summary>
        /// Wrappers are created only within this assembly, from a handle that already exists. Null
        /// is not rejected at this point.
        /// </summary>
        internal InvalidOperationException(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        public override VisionExceptionCodes Code
        {
            get
            {
                // A disposed wrapper is rejected here before any pointer conversion or native call
                // happens.
                if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

                Cognex.Rbbt.Interop.InstanceData _instanceData;
                MivaNix.VisionExceptionCodes result;
                _instanceData = InteropSupport.MivaNix_InvalidOperationException_Get_Code(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                // The value is written by the native call but trusted only after the status check
                // that follows.
                _instanceData.ThrowIfError();
                return result;
            }
        }

        public override String Message
        {
            get
            {
                if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

                Cognex.Rbbt.Interop.InstanceData _instanceData;
                IntPtr result;
                // A pointer comes back, and Conversion.GetString turns it into a string only after
                // ThrowIfError has run.
                _instanceData = InteropSupport.MivaNix_InvalidOperationException_Get_Message(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                _instanceData.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(result);
            }
        }

        public override String ToString()
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

            Cognex.Rbbt.Interop.InstanceData _instanceData;
            IntPtr __retVal;
            _instanceData = InteropSupport.MivaNix_InvalidOperationException_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __retVal);
            _instanceData.ThrowIfError();
            // The returned text comes from the native object, not from the base exception's
            // formatting.
            return Cognex.Rbbt.Interop.Conversion.GetString(__retVal);
        }

        public override int GetHashCode()
        {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            // This uses the same address as Equals, so equal wrappers always share a hash code.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // A null argument or an object of another type returns false here, even when this
            // wrapper is disposed.
            if (!(obj is InvalidOperationException other)) { return false; }
            // Equality is the equality of native addresses. A disposed side throws from
            // GetHashCode.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(InvalidOperationException a, InvalidOperationException b)
        {
            // The cast to object avoids calling this operator recursively. A null a equals only a
            // null b, and every other case is left to Equals.
            if ((System.Object)a == null) { return (System.Object)b == null; }
            return a.Equals(b);
        }
        public static bool operator !=(InvalidOperationException a, InvalidOperationException b)
        {
            return !(a == b);
        }
        
		/// <summary>
		/// The imports take the raw instance pointer and report a status. Their out parameters
		/// carry the value, which is meaningful only when the status passes.
		/// </summary>
		private class InteropSupport
		{
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_InvalidOperationException_Get_Code(nint instance, out VisionExceptionCodes _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_InvalidOperationException_Get_Message(nint instance, out nint _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_InvalidOperationException_ToString_(nint instance, out nint __retVal);

		}
		
    }
}
