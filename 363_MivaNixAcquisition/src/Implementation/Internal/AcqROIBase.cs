using System;

namespace MivaNix.Acquisition.Implementation.Internal
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqROI"]'/>
    public abstract class AcqROIBase :
        IAcqROI
    {
        /// <summary>
        /// Hashing and equality of ROI settings are derived from this handle's address.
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
            // Null is never equal; any other object is compared by type and native address.
            if (!(obj is AcqROIBase other))
            {
                return false;
            }

            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Tests the equality of two objects that implement <see cref="IAcqROI"/>.
        /// </summary>
        /// <param name="a">One object to test for equality.</param>
        /// <param name="b">One object to test for equality.</param>
        /// <returns>True for equality, otherwise false.</returns>
        public static bool operator ==(
            AcqROIBase a,
            AcqROIBase b)
        {
            // is null avoids recursion into this operator; two nulls compare equal.
            if (a is null)
            {
                return b is null;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Tests the inequality of two objects that implement <see cref="IAcqROI"/>.
        /// </summary>
        /// <param name="a">One object to test for equality.</param>
        /// <param name="b">One object to test for equality.</param>
        /// <returns>True for inequality, otherwise false.</returns>
        public static bool operator !=(
            AcqROIBase a,
            AcqROIBase b)
        {
            // Defined as the negation of == so the two operators agree.
            return !(a == b);
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqROI"]/methodgroup[@name="Properties" and @class="IAcqROI"]/method[@name="ROIMode"]/*' />
        public abstract AcqROIModeConstants ROIMode
        {
            // Whether a given mode can be used is reported by IsROIModeSupported.
            get;
            set;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqROI"]/methodgroup[@name="Methods" and @class="IAcqROI"]/method[@name="GetROIXYWidthHeight"]/*' />
        public abstract void GetROIXYWidthHeight(
            out Int32 x,
            out Int32 y,
            out Int32 width,
            out Int32 height);

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqROI"]/methodgroup[@name="Methods" and @class="IAcqROI"]/method[@name="SetROIXYWidthHeight"]/*' />
        public abstract void SetROIXYWidthHeight(
            Int32 x,
            Int32 y,
            Int32 width,
            Int32 height);

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqROI"]/methodgroup[@name="Methods" and @class="IAcqROI"]/method[@name="IsROIModeSupported"]/*' />
        public abstract bool IsROIModeSupported(
            AcqROIModeConstants mode);
    }
}
