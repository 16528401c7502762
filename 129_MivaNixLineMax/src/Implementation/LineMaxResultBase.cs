namespace MivaNix.LineMax.Implementation
{
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using System;
    using System.Linq;

    /// <summary>
    /// This class encapsulates the results of line fitting with the LineMax search algorithm.
    /// </summary>
    public abstract class LineMaxResultBase : ShareableBase
    {

        /// <summary>
        /// This property returns the handle for the underlying object type "LineMaxResultBase".
        /// </summary>
        public abstract override IInteropHandle Handle { get; }

        /// <summary>
        /// This property refers to the contrast of this line model from the LineMax search.
        /// </summary>
        public abstract double Contrast { get; }

        /// <summary>
        /// This property refers to the coverage of this line model from the LineMax search.
        /// </summary>
        public abstract double Coverage { get; }

        /// <summary>
        /// This property refers to the ID of each result. This ID is on the same basis as the index of the result for the
        /// LineMaxResults, but will be constant for a result across subsequent operator runs.
        /// </summary>
        public abstract int ID { get; }

        /// <summary>
        /// This property refers to the inliers found for this line model from the LineMax search.
        /// </summary>
        public abstract LineMaxEdgePointCollection Inliers { get; }

        /// <summary>
        /// This property refers to the intensity of this line model from the LineMax search.
        /// </summary>
        public abstract double Intensity { get; }
        /// <summary>
        /// This property refers to the Maximum absolute error of this line model from the LineMax search.
        /// </summary>
        public abstract double MaxError { get; }
        /// <summary>
        /// This property refers to the normal angle of this line model from the LineMax search.
        /// </summary>
        public abstract double NormalAngle { get; }
        /// <summary>
        /// This property refers to the normalized contrast of this line model from the LineMax search.
        /// </summary>
        public abstract double NormalizedContrast { get; }

        /// <summary>
        /// This property refers to the number of projection regions from the LineMax search.
        /// </summary>
        public abstract int NumProjectionRegions { get; }

        /// <summary>
        /// This property refers to the polarity of the normal (either LineMaxPolarityConstants.DarkToLight or LineMaxPolarityConstants.LightToDark)
        /// of this line model from the LineMax search.
        /// </summary>
        public abstract LineMaxPolarityConstants Polarity { get; }

        /// <summary>
        /// This property refers to the Root-Mean-Squared error of this line model from the LineMax search.
        /// </summary>
        public abstract double RMSError { get; }
        /// <summary>
        /// This property refers to the tangent angle of this line model from the LineMax search.
        /// </summary>
        public abstract double TangentAngle { get; }

        /// <summary>
        /// This method returns an instance of the line.
        /// </summary>
        public abstract Line GetLine();

        /// <summary>
        /// This method returns an instance of the line segment.
        /// </summary>
        public abstract LineSegment GetLineSegment();

        #region object

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // A null handle marks a result whose native object is gone, so hashing throws instead
            // of yielding a stale address.
            if (Handle == null) {
                throw new ObjectDisposedException(nameof(Handle));
            }
            // The hash comes from the native address, so two wrappers over the same native result
            // hash alike.
            return Handle.Address.GetHashCode();
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Null is never equal. For a non-null argument both sides are hashed, so a disposed
            // operand throws ObjectDisposedException.
            if (!(obj is LineMaxResultBase other)) {
                return false;
            }
            // Equality rests on the hash codes of both objects, which for these wrappers come from
            // the native handle address.
            return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
        }

        /// <inheritdoc />
        public static bool operator ==(LineMaxResultBase a, LineMaxResultBase b)
        {
            // The cast to object keeps the null test from calling this operator again. Two nulls
            // are equal; a null and a non-null are not.
            if ((object)a == null) {
                return (object)b == null;
            }
            // a is non-null here, so Equals returns false for a null b.
            return a.Equals(b);
        }

        /// <inheritdoc />
        public static bool operator !=(LineMaxResultBase a, LineMaxResultBase b) => !(a == b);

        #endregion

    }
}
