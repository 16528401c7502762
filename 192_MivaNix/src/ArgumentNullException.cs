/*
 * Presents a native null-argument error object as a managed VisionException whose properties are
 * fetched on demand rather than stored. Code, Message and ToString each guard against a null
 * handle, pass this wrapper's raw pointer to one InteropSupport entry point, check the returned
 * status with ThrowIfError, and then return the out value, converting pointers to strings. The
 * handle given to the internal constructor is the only shared state. Equality and hashing both use
 * the native address, and the operators defer to Equals, so all three agree.
 */
namespace MivaNix
{
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    public sealed class ArgumentNullException : VisionException, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Every accessor and GetHashCode test this field before use, and a null value makes them
        /// throw ObjectDisposedException.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        /// <summary>
        /// The handle is stored as given, with no check. Validity is tested on each later access
        /// instead.
        /// </summary>
        internal ArgumentNullException(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        public override VisionExceptionCodes Code
        {
            get
            {
                if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

                Cognex.Rbbt.Interop.InstanceData _instanceData;
                MivaNix.VisionExceptionCodes result;
                _instanceData = InteropSupport.MivaNix_ArgumentNullException_Get_Code(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                // Result is filled by the native side and is returned only after the status check
                // on the next line passes.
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
                // The out pointer is read only after ThrowIfError, and Conversion.GetString then
                // produces the managed string.
                _instanceData = InteropSupport.MivaNix_ArgumentNullException_Get_Message(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                _instanceData.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(result);
            }
        }

        public override String ToString()
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

            Cognex.Rbbt.Interop.InstanceData _instanceData;
            IntPtr __retVal;
            // ToString is served natively instead of by the base exception text, using the same
            // guard-call-check order as the properties.
            _instanceData = InteropSupport.MivaNix_ArgumentNullException_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __retVal);
            _instanceData.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(__retVal);
        }

        public override int GetHashCode()
        {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            // This goes through the Handle property rather than the field, and it throws for a
            // disposed wrapper, which Equals relies on.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Null and objects of other types fail the pattern match, so they return false before
            // any handle is used.
            if (!(obj is ArgumentNullException other)) { return false; }
            // Matching native addresses count as equality. A disposed wrapper throws here.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(ArgumentNullException a, ArgumentNullException b)
        {
            // Both null gives true, and only a null gives false. Otherwise Equals decides, so a ==
            // b throws if either wrapper is disposed and both are non-null.
            if ((System.Object)a == null) { return (System.Object)b == null; }
            return a.Equals(b);
        }
        public static bool operator !=(ArgumentNullException a, ArgumentNullException b)
        {
            return !(a == b);
        }
        
		/// <summary>
		/// These are the native entry points. The status each returns is what the callers above
		/// pass to ThrowIfError.
		/// </summary>
		private class InteropSupport
		{
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ArgumentNullException_Get_Code(nint instance, out VisionExceptionCodes _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ArgumentNullException_Get_Message(nint instance, out nint _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ArgumentNullException_ToString_(nint instance, out nint __retVal);

		}
		
    }
}
