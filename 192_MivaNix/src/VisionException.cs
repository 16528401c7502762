namespace MivaNix
{
    using System;

    /// <summary>
    /// Base class for all classes that implement <see cref="System.Exception"/> class.
    /// </summary>
    public abstract class VisionException : Exception, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Returns an interop handle that contains reference to an interop (native) object of this instance.
        /// </summary>
        public abstract Cognex.Rbbt.Interop.IInteropHandle Handle { get; }

        /// <summary>
        /// Force derived classes to implement Code
        /// </summary>
        public abstract VisionExceptionCodes Code { get; }

        /// <summary>
        /// Force derived classes to implement Message with abstract keyword since .NET does not expose a public setter
        /// Since we want this behaviour consistent accross all platforms, we are also defining it as abstract for .NET as well
        /// By making exceptions unique in that you must always specify a message, we have consistency with other language exception behaviour
        /// </summary>
        public abstract override string Message { get; }

        /// <summary>
        /// Returns hash code for this instance.
        /// </summary>
        /// <returns>Hash code for this instance</returns>
        public override int GetHashCode()
        {
            // A disposed exception has no address to hash, so this throws; equality checks on a
            // disposed exception therefore throw too.
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Exceptions are identified by native address, so two wrappers of the same native
            // error hash alike.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Checks if an object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to check</param>
        /// <returns>true if the object is equal, false otherwise</returns>
        public override bool Equals(object? obj)
        {
            if (!(obj is VisionException other))
            {
                return false;
            }

            // Two exceptions are equal when they refer to the same native address, so the code and
            // message are never compared.
            return other.GetHashCode() == this.GetHashCode()
                   && object.Equals(Handle.Address, other.Handle.Address);
        }

        /// <summary>
        /// Compares two references to <see cref="VisionException"/> instances for equality.
        /// </summary>
        /// <param name="a">First <see cref="VisionException"/> instance.</param>
        /// <param name="b">Second <see cref="VisionException"/> instance.</param>
        /// <returns><c>TRUE</c> if both instances are the same (both are NULL or they point to the same interop object).</returns>
        public static bool operator ==(VisionException? a, VisionException? b)
        {
            // This overload avoids calling Equals on a null left operand; two null exceptions are
            // equal.
            return a is not null
                   ? a.Equals(b)
                   : b is null;
        }

        /// <summary>
        /// Compares two references to <see cref="VisionException"/>  instances for inequality.
        /// </summary>
        /// <param name="a">First <see cref="VisionException"/>  instance.</param>
        /// <param name="b">Second <see cref="VisionException"/>  instance.</param>
        /// <returns><c>TRUE</c> if both instances are not the same (only one is NULL or they point to distinct interop objects).</returns>
        public static bool operator !=(VisionException? a, VisionException? b)
        {
            // Reuses == so that inequality follows the same address and null rules.
            return !(a == b);
        }
    }
}
