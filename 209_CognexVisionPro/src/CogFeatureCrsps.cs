using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A collection of <see cref="CogFeatureCrsp"/> objects: the feature correspondences of one
    /// camera, in the style of <see cref="CogFeaturePositions"/>.
    /// </summary>
    [Serializable()]
    public class CogFeatureCrsps : CogSerializableCollectionBase<CogFeatureCrsp>
    {
        public CogFeatureCrsps()
        {
        }

        /// <summary>
        /// Each CogFeatureCrsp is copied through its copy constructor, so the new collection
        /// shares no elements with other.
        /// </summary>
        public CogFeatureCrsps(CogFeatureCrsps other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            int i, l;
            for (i = 0, l = other.Count; i < l; i++)
                Add(new CogFeatureCrsp(other[i]));
        }

        /// <summary>
        /// The image points, one row (x, y) per correspondence.
        /// </summary>
        public double[,] GetImagePoints()
        {
            double[,] points = new double[Count, 2];
            for (int i = 0; i < Count; i++)
            {
                points[i, 0] = this[i].ImageX;
                points[i, 1] = this[i].ImageY;
            }
            return points;
        }

        /// <summary>
        /// The physical points, one row (x, y) per correspondence.
        /// </summary>
        public double[,] GetPhysicalPoints()
        {
            double[,] points = new double[Count, 2];
            for (int i = 0; i < Count; i++)
            {
                points[i, 0] = this[i].PhysicalX;
                points[i, 1] = this[i].PhysicalY;
            }
            return points;
        }

        #region Implementation of ISerializable

        // constructor required by ISerializable (but can't be part of interface since it's protected).
        protected CogFeatureCrsps(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
        {
        }

        #endregion
    }
}
