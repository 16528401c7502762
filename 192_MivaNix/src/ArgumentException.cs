/*
 * Wraps a native argument-error object as a managed VisionException so that its code, message and
 * text can be read across the native boundary. Each reader follows the same path: check that the
 * stored handle is not null, convert this wrapper to a raw instance pointer, call the matching
 * entry point in the nested InteropSupport class, pass the returned status to ThrowIfError, and
 * only then use the out value. Identity comes from the native address. GetHashCode hashes it,
 * Equals compares it, and the == and != operators route through Equals.
 */
namespace MivaNix
{
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    public sealed class ArgumentException : VisionException, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// This is the only state, and a null value is how the wrapper counts as disposed to every
        /// member that checks it.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        /// <summary>
        /// The constructor is internal, so wrappers are built only inside this assembly from an
        /// existing handle. It does not check for null, so a null handle shows up later as
        /// ObjectDisposedException.
        /// </summary>
        internal ArgumentException(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        public override VisionExceptionCodes Code
        {
            get
            {
                // The guard runs first, so no native call is made without a handle.
                if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

                Cognex.Rbbt.Interop.InstanceData _instanceData;
                MivaNix.VisionExceptionCodes result;
                _instanceData = InteropSupport.MivaNix_ArgumentException_Get_Code(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                // The status is checked before result is returned, so a value from a failed native
                // call is never handed back as if it were valid.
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
                // The message comes back as a native pointer, and it is turned into a managed
                // string only after the status check.
                _instanceData = InteropSupport.MivaNix_ArgumentException_Get_Message(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                _instanceData.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(result);
            }
        }

        public override String ToString()
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

            Cognex.Rbbt.Interop.InstanceData _instanceData;
            IntPtr __retVal;
            _instanceData = InteropSupport.MivaNix_ArgumentException_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __retVal);
            _instanceData.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(__retVal);
        }

        public override int GetHashCode()
        {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            // The hash is taken from the native address, so two wrappers of one native object hash
            // alike, which matches Equals.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // The pattern match fails for null and for other types, so Equals(null) returns false
            // without touching either handle.
            if (!(obj is ArgumentException other)) { return false; }
            // Two instances are equal when their native addresses match. A disposed instance
            // throws.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(ArgumentException a, ArgumentException b)
        {
            // The cast to object keeps this null test from calling the operator again. If both
            // sides are null the result is true; if only a is null it is false. A non-null a with
            // a null b goes to Equals, which returns false even if a is disposed.
            if ((System.Object)a == null) { return (System.Object)b == null; }
            return a.Equals(b);
        }
        public static bool operator !=(ArgumentException a, ArgumentException b)
        {
            return !(a == b);
        }
        
		/// <summary>
		/// Each entry point takes the raw instance pointer, writes its value through an out
		/// parameter and returns a status. DllImport resolves the library by name on the first
		/// call, so a missing library fails only then.
		/// </summary>
		private class InteropSupport
		{
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ArgumentException_Get_Code(nint instance, out VisionExceptionCodes _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ArgumentException_Get_Message(nint instance, out nint _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ArgumentException_ToString_(nint instance, out nint __retVal);

		}
		
    }
}
