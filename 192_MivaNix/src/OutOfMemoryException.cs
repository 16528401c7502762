/*
 * Represents a native out-of-memory error as a managed VisionException, fetching its data from the
 * native object each time it is read. Code, Message and ToString reject a null handle, convert
 * this wrapper to its raw pointer, call the matching InteropSupport function, and return the out
 * value only after ThrowIfError has checked the status. Equals compares native addresses directly
 * after checking both handles, GetHashCode hashes that same address, and the == and != operators
 * defer to Equals.
 */
namespace MivaNix
{
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    public sealed class OutOfMemoryException : VisionException, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The wrapper's only state is this handle. A null value makes every reader and GetHashCode
        /// throw ObjectDisposedException.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        /// <summary>
        /// The constructor is internal and stores the handle without checking it. A null handle is
        /// caught on first use instead.
        /// </summary>
        internal OutOfMemoryException(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        public override VisionExceptionCodes Code
        {
            get
            {
                // The handle is checked before Conversion.ToHandle, so no native call sees a
                // disposed wrapper.
                if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

                Cognex.Rbbt.Interop.InstanceData _instanceData;
                MivaNix.VisionExceptionCodes result;
                _instanceData = InteropSupport.MivaNix_OutOfMemoryException_Get_Code(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                // The out value is defined by the native call and is returned only if the status
                // check on the next line passes.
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
                // The string pointer written here is converted only after the status check.
                _instanceData = InteropSupport.MivaNix_OutOfMemoryException_Get_Message(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                _instanceData.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(result);
            }
        }

        public override String ToString()
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

            Cognex.Rbbt.Interop.InstanceData _instanceData;
            IntPtr __retVal;
            // The text is produced natively, with the same guard and status check as the
            // properties.
            _instanceData = InteropSupport.MivaNix_OutOfMemoryException_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __retVal);
            _instanceData.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(__retVal);
        }

        public override int GetHashCode()
        {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            // This uses the address that Equals compares, so wrappers that are equal get equal
            // hashes.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // The as cast gives null for null and for other types, and the next line returns false
            // in both cases without touching a handle.
            OutOfMemoryException other = obj as OutOfMemoryException;
            if ((System.Object)other == null) { return false; }
            // Wrappers around the same native address are equal. A disposed wrapper makes this throw.
            if (Handle == null || other.Handle == null) { throw new ObjectDisposedException("Handle"); }
            // Addresses are compared directly, with no hash check in front, and only after both
            // handles are confirmed non-null.
            return Handle.Address.Equals(other.Handle.Address);
        }

        public static bool operator ==(OutOfMemoryException a, OutOfMemoryException b)
        {
            // The object cast stops this test from calling the operator again. A null a is equal
            // only to a null b, and otherwise Equals decides.
            if ((System.Object)a == null) { return (System.Object)b == null; }
            return a.Equals(b);
        }
        public static bool operator !=(OutOfMemoryException a, OutOfMemoryException b)
        {
            return !(a == b);
        }
        
		/// <summary>
		/// These native functions take the instance pointer, write their value through an out
		/// parameter and return the status that is checked above.
		/// </summary>
		private class InteropSupport
		{
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_OutOfMemoryException_Get_Code(nint instance, out VisionExceptionCodes _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_OutOfMemoryException_Get_Message(nint instance, out nint _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_OutOfMemoryException_ToString_(nint instance, out nint __retVal);

		}
		
    }
}
