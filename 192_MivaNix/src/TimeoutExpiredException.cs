/*
 * Wraps a native timeout error as a managed VisionException, with every value read live from the
 * native object. Code, Message and ToString share one order: reject a null handle, turn this
 * wrapper into its raw pointer, call the InteropSupport function, check the status with
 * ThrowIfError, and then return the out value. Equals tests for null and type, checks both handles
 * explicitly, and compares native addresses, while GetHashCode hashes the same address, so hashing
 * and equality agree.
 */
namespace MivaNix
{
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    public sealed class TimeoutExpiredException : VisionException, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// This field is the sole state. Readers, GetHashCode and Equals all treat a null value as
        /// disposed.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        /// <summary>
        /// The constructor is internal and takes the handle as given. Null is detected only when a
        /// member is later used.
        /// </summary>
        internal TimeoutExpiredException(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        public override VisionExceptionCodes Code
        {
            get
            {
                // The guard comes first, so a disposed wrapper throws before any native work.
                if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

                Cognex.Rbbt.Interop.InstanceData _instanceData;
                MivaNix.VisionExceptionCodes result;
                _instanceData = InteropSupport.MivaNix_TimeoutExpiredException_Get_Code(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                // The code written by the native side is trusted only after the status check on
                // the next line.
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
                // The message pointer is converted to a managed string after ThrowIfError, never
                // before.
                _instanceData = InteropSupport.MivaNix_TimeoutExpiredException_Get_Message(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                _instanceData.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(result);
            }
        }

        public override String ToString()
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

            Cognex.Rbbt.Interop.InstanceData _instanceData;
            IntPtr __retVal;
            // ToString comes from the native object and uses the same guard, call, check and
            // convert order as the properties.
            _instanceData = InteropSupport.MivaNix_TimeoutExpiredException_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __retVal);
            _instanceData.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(__retVal);
        }

        public override int GetHashCode()
        {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            // Wrappers with the same address hash alike, which keeps this consistent with Equals.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Comparing with null returns false here, before any handle check, so it does not
            // throw even on a disposed wrapper.
            if (obj == null) { return false; }
            TimeoutExpiredException other = obj as TimeoutExpiredException;
            // An object of another type also returns false at this point.
            if ((System.Object)other == null) { return false; }
            // Equality rests on the native addresses, so comparing against a disposed wrapper throws.
            if (Handle == null || other.Handle == null) { throw new ObjectDisposedException("Handle"); }
            // Both handles are known to be non-null here, and the addresses are compared directly,
            // with no hash step in front.
            return Handle.Address.Equals(other.Handle.Address);
        }

        public static bool operator ==(TimeoutExpiredException a, TimeoutExpiredException b)
        {
            // For example, two null references are equal, and a null and a live wrapper are not. A
            // live a with a null b reaches Equals, which returns false at its null check.
            if ((System.Object)a == null) { return (System.Object)b == null; }
            return a.Equals(b);
        }
        public static bool operator !=(TimeoutExpiredException a, TimeoutExpiredException b)
        {
            return !(a == b);
        }
        
		/// <summary>
		/// The imported functions take the raw instance pointer and return the status that the
		/// members above pass to ThrowIfError.
		/// </summary>
		private class InteropSupport
		{
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_TimeoutExpiredException_Get_Code(nint instance, out VisionExceptionCodes _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_TimeoutExpiredException_Get_Message(nint instance, out nint _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_TimeoutExpiredException_ToString_(nint instance, out nint __retVal);

		}
		
    }
}
