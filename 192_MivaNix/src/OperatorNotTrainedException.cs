/*
 * Gives managed code a VisionException view of a native error about an operator that has not been
 * trained, reading every value from the native object on request. Each reader guards against a
 * null handle, passes this wrapper's raw pointer to an InteropSupport function, checks the
 * returned status with ThrowIfError, and then returns the out value. Equality differs from the
 * hash-based form: Equals checks both handles explicitly and compares addresses directly, while
 * GetHashCode still hashes the address, so the two stay consistent.
 */
namespace MivaNix
{
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    public sealed class OperatorNotTrainedException : VisionException, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The only state is this handle, and null is the disposed state tested by the readers,
        /// GetHashCode and Equals.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        /// <summary>
        /// The constructor is visible only inside the assembly. It stores the handle unchecked, and
        /// later members detect a null handle.
        /// </summary>
        internal OperatorNotTrainedException(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        public override VisionExceptionCodes Code
        {
            get
            {
                // This guard keeps a disposed wrapper from passing a pointer to the native call
                // below.
                if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

                Cognex.Rbbt.Interop.InstanceData _instanceData;
                MivaNix.VisionExceptionCodes result;
                _instanceData = InteropSupport.MivaNix_OperatorNotTrainedException_Get_Code(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                // ThrowIfError comes before the return, so only a successful native read produces
                // a code.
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
                // The message pointer is converted with Conversion.GetString only after the status
                // is known to be good.
                _instanceData = InteropSupport.MivaNix_OperatorNotTrainedException_Get_Message(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                _instanceData.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(result);
            }
        }

        public override String ToString()
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }

            Cognex.Rbbt.Interop.InstanceData _instanceData;
            IntPtr __retVal;
            // ToString follows the same order as the properties: guard, native call, status check,
            // then string conversion.
            _instanceData = InteropSupport.MivaNix_OperatorNotTrainedException_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __retVal);
            _instanceData.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(__retVal);
        }

        public override int GetHashCode()
        {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            // Equal addresses give equal hashes, which keeps this in step with the address test in
            // Equals.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // A null argument returns false before any handle is checked, so Equals(null) does not
            // throw even on a disposed wrapper.
            if (obj == null) { return false; }
            OperatorNotTrainedException other = obj as OperatorNotTrainedException;
            // This also returns false for an object of another type, again before the handle
            // check.
            if ((System.Object)other == null) { return false; }
            // Two instances count as equal when they wrap the same native address. A disposed
            // instance makes the comparison throw.
            if (Handle == null || other.Handle == null) { throw new ObjectDisposedException("Handle"); }
            // Both handles were checked just above, so Address is read only from live handles, and
            // no hash comparison is made first.
            return Handle.Address.Equals(other.Handle.Address);
        }

        public static bool operator ==(OperatorNotTrainedException a, OperatorNotTrainedException b)
        {
            // If a and b are both null the result is true, and if a is null and b is not, it is
            // false. If a is live and b is null, Equals returns false at its first check.
            if ((System.Object)a == null) { return (System.Object)b == null; }
            return a.Equals(b);
        }
        public static bool operator !=(OperatorNotTrainedException a, OperatorNotTrainedException b)
        {
            return !(a == b);
        }
        
		/// <summary>
		/// Each imported function receives the raw instance pointer and hands back a status for
		/// ThrowIfError, with the value in its out parameter.
		/// </summary>
		private class InteropSupport
		{
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_OperatorNotTrainedException_Get_Code(nint instance, out VisionExceptionCodes _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_OperatorNotTrainedException_Get_Message(nint instance, out nint _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_OperatorNotTrainedException_ToString_(nint instance, out nint __retVal);

		}
		
    }
}
