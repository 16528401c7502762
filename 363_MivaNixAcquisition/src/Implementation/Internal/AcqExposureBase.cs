namespace MivaNix.Acquisition.Implementation.Internal
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqExposure"]'/>
    public abstract class AcqExposureBase :
        IAcqExposure
    {
        /// <summary>
        /// Hashing and equality of exposure settings are derived from this handle's address.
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
            // A null handle means disposed, and hashing then throws ObjectDisposedException.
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
            // Null is never equal; otherwise native addresses are compared.
            if (!(obj is AcqExposureBase other))
            {
                return false;
            }

            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Tests the equality of two objects that implement <see cref="IAcqExposure"/>.
        /// </summary>
        /// <param name="a">One object to test for equality.</param>
        /// <param name="b">One object to test for equality.</param>
        /// <returns>True for equality, otherwise false.</returns>
        public static bool operator ==(
            AcqExposureBase a,
            AcqExposureBase b)
        {
            // is null avoids recursion into this operator; two nulls compare equal.
            if (a is null)
            {
                return b is null;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Tests the inequality of two objects that implement <see cref="IAcqExposure"/>.
        /// </summary>
        /// <param name="a">One object to test for equality.</param>
        /// <param name="b">One object to test for equality.</param>
        /// <returns>True for inequality, otherwise false.</returns>
        public static bool operator !=(
            AcqExposureBase a,
            AcqExposureBase b)
        {
            // Kept as the negation of == for consistency.
            return !(a == b);
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqExposure"]/methodgroup[@name="Properties" and @class="IAcqExposure"]/method[@name="Exposure"]/*' />
        public abstract double Exposure
        {
            get;
            set;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqExposure"]/methodgroup[@name="Properties" and @class="IAcqExposure"]/method[@name="MinExposure"]/*' />
        public abstract double MinExposure
        {
            // MinExposure has no setter here.
            get;
        }
    }
}
