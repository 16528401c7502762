using System;
using System.Security;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.MiroDor
{
    /// <remarks/>
    public abstract class OCRFielding : ChangedEventShareableBase
    {
        // we want a readable property in our derived classes.
        public abstract override IInteropHandle Handle { get; }

		/// <summary>
		/// Hash the instance pointer.
		/// </summary>
		/// <returns>A hash of the instance pointer.</returns>
		/// <exception cref="ObjectDisposedException">The instance behind the proxy was disposed.</exception>
        public override int GetHashCode() => Handle != null ? Handle.Address.GetHashCode() : throw new ObjectDisposedException("Handle");

		/// <summary>
		/// Compare the instance pointers for equality.
		/// </summary>
		/// <returns>True if instance pointers are equal, else false.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is OCRFielding other))
                return false;

            // Equality reduces to the native address, so separate proxies over one
            // native instance compare equal. A null Handle on either side makes the hash call
            // throw ObjectDisposedException.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

		/// <summary>
		/// Compare the instance pointers for equality.
		/// </summary>
		/// <returns>True if instance pointers are equal, else false.</returns>
        public static bool operator ==(OCRFielding a, OCRFielding b)
        {
            // The cast to object keeps the null test from re-entering this operator.
            if ((object)a == null)
                return (object)b == null;

            return a.Equals(b);
        }

        /// <summary> 
        /// Compare the instance pointers for inequality.
        /// </summary>
        /// <returns>True if instance pointers are not equal, else false.</returns>
        public static bool operator !=(OCRFielding a, OCRFielding b) => !(a == b);

		// can not be instantiated
		protected OCRFielding() { }
	}
}
