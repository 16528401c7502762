/*
 * Lets managed code inspect a native security-violation error through the VisionException
 * interface, reading each value from the native object on demand. Each reader checks the handle,
 * passes this wrapper's raw pointer to one InteropSupport function, runs ThrowIfError on the
 * returned status, and then returns the out value, converting pointers to strings. The handle is
 * the only state. Equality compares hashes first and then native addresses, and the == and !=
 * operators go through Equals.
 */
namespace MivaNix
{
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    public sealed class SecurityViolationException : VisionException, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// This field is the only state, and a null value is treated as disposed wherever it is
        /// checked.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        /// <summary>
        /// Wrappers are made only inside the assembly. The handle is stored unchecked, so the
        /// guards in each member carry the null check.
        /// </summary>
        internal SecurityViolationException(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        public override VisionExceptionCodes Code
        {
            get
            {
                // Rejecting a null handle here keeps the pointer conversion and native call from
                // running on a disposed wrapper.
                if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

                Cognex.Rbbt.Interop.InstanceData _instanceData;
                MivaNix.VisionExceptionCodes result;
                _instanceData = InteropSupport.MivaNix_SecurityViolationException_Get_Code(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                // The status is checked before result is returned, so a failed read is never
                // reported as a code.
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
                // A native string pointer is produced here and converted only after the status
                // passes.
                _instanceData = InteropSupport.MivaNix_SecurityViolationException_Get_Message(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                _instanceData.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(result);
            }
        }

        public override String ToString()
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

            Cognex.Rbbt.Interop.InstanceData _instanceData;
            IntPtr __retVal;
            // The string form comes from the native object, not from the base exception's own
            // formatting.
            _instanceData = InteropSupport.MivaNix_SecurityViolationException_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __retVal);
            _instanceData.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(__retVal);
        }

        public override int GetHashCode()
        {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            // The hash is derived from the native address, matching what Equals compares.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Null and foreign types fail the match and return false, so no handle is read for
            // them.
            if (!(obj is SecurityViolationException other)) { return false; }
            // Equal native addresses are taken as equality. A disposed wrapper on either side makes
            // this throw.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(SecurityViolationException a, SecurityViolationException b)
        {
            // Both null gives true, and a null a with a live b gives false. Otherwise Equals
            // decides, which throws if a non-null side is disposed.
            if ((System.Object)a == null) { return (System.Object)b == null; }
            return a.Equals(b);
        }
        public static bool operator !=(SecurityViolationException a, SecurityViolationException b)
        {
            return !(a == b);
        }
        
		/// <summary>
		/// Each entry point returns a status and writes its value through an out parameter. The
		/// library is resolved by name at the first call.
		/// </summary>
		private class InteropSupport
		{
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SecurityViolationException_Get_Code(nint instance, out VisionExceptionCodes _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SecurityViolationException_Get_Message(nint instance, out nint _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SecurityViolationException_ToString_(nint instance, out nint __retVal);

		}
		
    }
}
