using System;
using System.Diagnostics.CodeAnalysis;

using MivaNix.Meta;
using Cognex.Rbbt.Interop;
using MivaNix.Acquisition.Implementation;
using MivaNix.Acquisition.Implementation.Internal;

namespace MivaNix.Acquisition.Implementation.Internal
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/type[@name="ReadOnlyCollectionOfIFrameGrabberPtr"]/*' />
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Follow type collection implementation rule to implement ReadOnlyCollection instead of Collection suffix")]
    public sealed class FrameGrabberReadOnlyCollectionImpl
        : Cognex.Rbbt.IObject
    {

        /// <summary>
        /// The handle is set only by the internal constructor; this class creates no native object
        /// itself.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can wrap a handle in this collection.
        /// </summary>
        internal FrameGrabberReadOnlyCollectionImpl(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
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

            // The hash comes from the native address, so wrappers around one native collection
            // hash alike.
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
            if (!(obj is FrameGrabberReadOnlyCollectionImpl other))
            {
                return false;
            }

            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Tests the equality of two <see cref="FrameGrabberReadOnlyCollectionImpl"/> objects.
        /// </summary>
        /// <param name="a">One object to test for equality.</param>
        /// <param name="b">One object to test for equality.</param>
        /// <returns>True for equality, otherwise false.</returns>
        public static bool operator ==(
            FrameGrabberReadOnlyCollectionImpl a,
            FrameGrabberReadOnlyCollectionImpl b)
        {
            // is null avoids recursion into this operator; two nulls compare equal.
            if (a is null)
            {
                return b is null;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Tests the inequality of two <see cref="FrameGrabberReadOnlyCollectionImpl"/> objects.
        /// </summary>
        /// <param name="a">One object to test for equality.</param>
        /// <param name="b">One object to test for equality.</param>
        /// <returns>True for inequality, otherwise false.</returns>
        public static bool operator !=(
            FrameGrabberReadOnlyCollectionImpl a,
            FrameGrabberReadOnlyCollectionImpl b)
        {
            // Defined as the negation of == so the operators agree.
            return !(a == b);
        }

        /// <summary>
        /// This class declares no native entry points.
        /// </summary>
        private class InteropSupport
        {
        }
    }
}
