using System;

using MivaNix.Meta;
using Cognex.Rbbt.Interop;

namespace MivaNix.Acquisition.Implementation.Internal
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqCustomProperties"]'/>
    public abstract class AcqCustomPropertiesBase :
        IAcqCustomProperties
    {
        /// <summary>
        /// Hashing and equality of the custom properties object are derived from this handle's
        /// address.
        /// </summary>
        public abstract Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqCustomProperties"]/methodgroup[@name="GetSet" and @class="IAcqCustomProperties"]/method[@name="CustomPropsAsString"]/*' />
        public abstract string CustomPropsAsString
        {
            // CustomPropsAsString has both a getter and a setter, alongside GetCustomProps and
            // SetCustomProps, which read and write an AcqCustomPropertyCollection.
            get;
            set;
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
            // Null is never equal; another wrapper of this type matches when its native address
            // equals this one.
            if (!(obj is AcqCustomPropertiesBase other))
            {
                return false;
            }

            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Tests the equality of two objects that implement
        /// <see cref="IAcqCustomProperties"/>.
        /// </summary>
        /// <param name="a">One object to test for equality.</param>
        /// <param name="b">One object to test for equality.</param>
        /// <returns>True for equality, otherwise false.</returns>
        public static bool operator ==(
            AcqCustomPropertiesBase a,
            AcqCustomPropertiesBase b)
        {
            // is null avoids re-entering this operator; two nulls are equal.
            if (a is null)
            {
                return b is null;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Tests the inequality of two objects that implement
        /// <see cref="IAcqCustomProperties"/>.
        /// </summary>
        /// <param name="a">One object to test for equality.</param>
        /// <param name="b">One object to test for equality.</param>
        /// <returns>True for inequality, otherwise false.</returns>
        public static bool operator !=(
            AcqCustomPropertiesBase a,
            AcqCustomPropertiesBase b)
        {
            // Defined as the negation of == so the operators agree.
            return !(a == b);
        }


        #region IAcqCustomProperties members
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqCustomProperties"]/methodgroup[@name="GetSet" and @class="IAcqCustomProperties"]/method[@name="GetCustomProps"]/*' />
        public abstract AcqCustomPropertyCollection GetCustomProps();

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqCustomProperties"]/methodgroup[@name="GetSet" and @class="IAcqCustomProperties"]/method[@name="SetCustomProps"]/*' />
        public abstract void SetCustomProps(AcqCustomPropertyCollection value);
        #endregion IAcqCustomProperties members
    }
}
