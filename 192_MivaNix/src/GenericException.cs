/*
 * Exposes a general native vision error as a managed VisionException by forwarding each read to
 * the native library. Every reader checks the handle, hands this wrapper's pointer to the matching
 * InteropSupport function, runs ThrowIfError on the returned status, and only then returns the out
 * value. Pointer results are converted to managed strings. Equality rests on native addresses,
 * with a cheap hash comparison tried first, and the == and != operators defer to Equals.
 */
namespace MivaNix
{
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    public sealed class GenericException : VisionException, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// This field is the only state. A null handle stands for disposed, and any checked member
        /// throws ObjectDisposedException for it.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        /// <summary>
        /// Construction is possible only inside this assembly. The handle is not validated here,
        /// and each member checks it when called.
        /// </summary>
        internal GenericException(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        public override VisionExceptionCodes Code
        {
            get
            {
                // The check comes before the pointer conversion, so a disposed wrapper never
                // reaches the native call.
                if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

                Cognex.Rbbt.Interop.InstanceData _instanceData;
                MivaNix.VisionExceptionCodes result;
                _instanceData = InteropSupport.MivaNix_GenericException_Get_Code(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                // ThrowIfError runs before result is returned, so a failed native call does not
                // yield a code value.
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
                // The native side writes a string pointer into result, and it is converted only
                // once the status has passed.
                _instanceData = InteropSupport.MivaNix_GenericException_Get_Message(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                _instanceData.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(result);
            }
        }

        public override String ToString()
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

            Cognex.Rbbt.Interop.InstanceData _instanceData;
            IntPtr __retVal;
            // The text comes from the native object, with the same order of guard, call, status
            // check and then conversion.
            _instanceData = InteropSupport.MivaNix_GenericException_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __retVal);
            _instanceData.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(__retVal);
        }

        public override int GetHashCode()
        {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            // Hashing the address keeps the hash consistent with Equals. Two wrappers of one
            // native object give the same value.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // The as cast yields null both for null and for objects of another type. The object
            // cast on the next line keeps the null test off the overloaded == operator.
            GenericException other = obj as GenericException;
            if ((System.Object)other == null) { return false; }
            // Equality is decided by native addresses. Comparing with a disposed wrapper throws from
            // GetHashCode.
            if (other.GetHashCode() != this.GetHashCode()) { return false; }
            // This is reached only when the hashes match. The address comparison then decides, so
            // a hash collision between different addresses still gives false.
            return other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(GenericException a, GenericException b)
        {
            // For example, with a null a and a null b the result is true, and with a null a and a
            // live b it is false. Otherwise a.Equals(b) decides, and it returns false for a null
            // b.
            if ((System.Object)a == null) { return (System.Object)b == null; }
            return a.Equals(b);
        }
        public static bool operator !=(GenericException a, GenericException b)
        {
            return !(a == b);
        }
        
		/// <summary>
		/// Each import returns a status and writes its value through an out parameter. The library
		/// is bound by name when one of these is first called.
		/// </summary>
		private class InteropSupport
		{
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_GenericException_Get_Code(nint instance, out VisionExceptionCodes _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_GenericException_Get_Message(nint instance, out nint _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_GenericException_ToString_(nint instance, out nint __retVal);

		}
		
    }
}
