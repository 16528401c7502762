namespace MivaNix.Acquisition.Implementation.Internal
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqBrightness"]'/>
    public abstract class AcqBrightnessBase :
        IAcqBrightness
    {
        /// <summary>
        /// Hashing and equality of brightness settings are derived from this handle's address.
        /// </summary>
        public abstract Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get;
        }

        /// <summary>
        /// Get the hash code. The hash code is determined based
        /// on the handle of the implementation object.
        /// </summary>
        /// <returns>The hash code of the current instance.</returns>
        public override int GetHashCode()
        {
            // A null handle means the object is disposed, so hashing throws
            // ObjectDisposedException.
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// This method determines if the given object is condireded equal
        /// to the current runtime object. Two instances are equal if
        /// if they have the same native address.
        /// </summary>
        /// <param name="obj">
        /// The object to test for equality with the current instance.
        /// </param>
        /// <returns>
        /// Whether or not the given object instance is considered equal
        /// to the current object instance.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Null is never equal; otherwise equality rests on matching native addresses.
            if (!(obj is AcqBrightnessBase other))
            {
                return false;
            }

            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Tests the equality of two objects that implement <see cref="IAcqBrightness"/>.
        /// </summary>
        /// <param name="a">One object to test for equality.</param>
        /// <param name="b">One object to test for equality.</param>
        /// <returns>True for equality, otherwise false.</returns>
        public static bool operator ==(
            AcqBrightnessBase a,
            AcqBrightnessBase b)
        {
            // is null avoids recursion into this operator; two nulls compare equal.
            if (a is null)
            {
                return b is null;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Tests the inequality of two objects that implement <see cref="IAcqBrightness"/>.
        /// </summary>
        /// <param name="a">One object to test for equality.</param>
        /// <param name="b">One object to test for equality.</param>
        /// <returns>True for inequality, otherwise false.</returns>
        public static bool operator !=(
            AcqBrightnessBase a,
            AcqBrightnessBase b)
        {
            // Kept as the negation of == so the two operators agree.
            return !(a == b);
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqBrightness"]/methodgroup[@name="Properties" and @class="IAcqBrightness"]/method[@name="Brightness"]/*' />
        public abstract double Brightness
        {
            get;
            set;
        }
    }
}
