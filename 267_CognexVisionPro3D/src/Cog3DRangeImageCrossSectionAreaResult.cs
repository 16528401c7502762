/*
 * Holds the outcome of a cross-section area measurement: one area value plus three groups of 2D
 * points (two above the reference profile, two below it, and a left/right pair), each group
 * guarded by its own validity flag. Values are set in the copy constructor, while the
 * serialization constructor hands its data to the base class and only resets the disposed flag.
 * Every getter first checks that the object is not disposed, and each point getter then checks its
 * group's flag and throws ArgumentException when that flag is false. ToString reads the fields
 * directly, so it prints N/A for an invalid group instead of throwing.
 */
using System;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro3D;
using Cognex.VisionPro3D.Resources;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Stores the result of the a 3DRangeImageCrossSectionArea operator, the area of the profile
    /// difference area, on the range image, between the profile, and the reference profile
    /// and coordinates of the four extreme points of the difference area,
    /// if the profile and the range image share the same coordinate space.
    /// </summary>
    [Serializable()]
    public class Cog3DRangeImageCrossSectionAreaResult : CogSerializableObjectBase, IDisposable
    {
        #region "Private member variables"

        /// <summary>
        /// Not serialized, so it is false after deserialization; the serialization constructor also
        /// sets it explicitly. Once it is true, every property getter throws
        /// ObjectDisposedException.
        /// </summary>
        [NonSerialized()]
        private Boolean mIsDisposed;

        /// <summary>
        /// Returned by Area without any validity check, unlike the points.
        /// </summary>
        private double mArea;
        private Cog3DVect2 mFarthestPointAboveReferenceProfile;
        private Cog3DVect2 mClosestPointAboveReferenceProfile;
        private Cog3DVect2 mFarthestPointBelowReferenceProfile;
        private Cog3DVect2 mClosestPointBelowReferenceProfile;
        private Cog3DVect2 mLeftPoint;
        private Cog3DVect2 mRightPoint;
        /// <summary>
        /// Each flag guards one group of points: this one the farthest and closest points above,
        /// the next the two points below, and the third the left and right points. Reading a point
        /// whose group flag is false throws ArgumentException.
        /// </summary>
        private Boolean mPointsAboveReferenceProfileAreValid;
        private Boolean mPointsBelowReferenceProfileAreValid;
        private Boolean mLeftAndRightPointsAreValid;
        #endregion "Private member variables"

        #region "Constructors and dispose method"

        /// <summary>
        /// Throws ArgumentNullException when other is null, before any field is read. The area and
        /// flags are copied as values, and each point is rebuilt as a new Cog3DVect2 from the
        /// source's X and Y, so the copy does not hold the source's point instances.
        /// </summary>
        public Cog3DRangeImageCrossSectionAreaResult(Cog3DRangeImageCrossSectionAreaResult other)
        {
            mIsDisposed = false;
            if (other == null)
                throw (new ArgumentNullException("Other"));
            this.mArea = other.mArea;

            this.mPointsAboveReferenceProfileAreValid = other.mPointsAboveReferenceProfileAreValid;
            this.mFarthestPointAboveReferenceProfile = new Cog3DVect2(other.mFarthestPointAboveReferenceProfile.X,
                other.mFarthestPointAboveReferenceProfile.Y);
            this.mClosestPointAboveReferenceProfile = new Cog3DVect2(other.mClosestPointAboveReferenceProfile.X,
                other.mClosestPointAboveReferenceProfile.Y);
            this.mPointsBelowReferenceProfileAreValid = other.mPointsBelowReferenceProfileAreValid;
            this.mFarthestPointBelowReferenceProfile = new Cog3DVect2(other.mFarthestPointBelowReferenceProfile.X,
                other.mFarthestPointBelowReferenceProfile.Y);
            this.mClosestPointBelowReferenceProfile = new Cog3DVect2(other.mClosestPointBelowReferenceProfile.X,
                other.mClosestPointBelowReferenceProfile.Y);
            this.mLeftAndRightPointsAreValid = other.mLeftAndRightPointsAreValid;
            this.mLeftPoint = new Cog3DVect2(other.mLeftPoint.X, other.mLeftPoint.Y);
            this.mRightPoint = new Cog3DVect2(other.mRightPoint.X, other.mRightPoint.Y);
        }

        /// <summary>
        /// Used by serialization: Info and Ctxt go to the base class, and only the disposed flag,
        /// which is not serialized, is reset here.
        /// </summary>
        protected Cog3DRangeImageCrossSectionAreaResult(SerializationInfo Info,
            StreamingContext Ctxt)
            : base(Info, Ctxt)
        {
            mIsDisposed = false;
        }
        /// <summary>
        /// Only the A_0 true path releases anything; with false the call does nothing.
        /// </summary>
        protected virtual void Dispose(Boolean A_0)
        {
            if (A_0)
            {
                ReleaseResources();
            }
        }
        /// <summary>
        /// Marks the object disposed. A second call is harmless because ReleaseResources sets the
        /// flag only once. Afterwards every getter throws, but ToString still works.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The only state released is the disposed flag itself; it is set here if it is not already
        /// set.
        /// </summary>
        private void ReleaseResources()
        {
            if (!(mIsDisposed))
            {
                mIsDisposed = true;
            }
        }
        #endregion "Constructors and dispose method"

        #region area

        /// <summary>
        /// Gets the area of the difference area bounded between the profile, and the reference profile
        /// the of range image.
        /// </summary>
        public double Area
        {
            get
            {
                // A disposed object throws here even though the area needs no validity flag.
                DisposedCk("Area");
                return mArea;
            }
        }

        #endregion area
        #region "Farthest and closest points from the reference profile"

        public Cog3DVect2 FarthestPointAboveReferenceProfile
        {
            get
            {
                DisposedCk("FarthestPointAboveReferenceProfile");
                // Disposal is checked before validity, so on a disposed object this getter throws
                // ObjectDisposedException, never ArgumentException.
                checkAbovePointsAreValid();
                return mFarthestPointAboveReferenceProfile;
            }
        }
        public Cog3DVect2 ClosestPointAboveReferenceProfile
        {
            get
            {
                DisposedCk("ClosestPointAboveReferenceProfile");
                checkAbovePointsAreValid();
                return mClosestPointAboveReferenceProfile;
            }
        }

        public Cog3DVect2 FarthestPointBelowReferenceProfile
        {
            get
            {
                DisposedCk("FarthestPointBelowReferenceProfile");
                // Same order as the points above: disposal check, then the below-group flag.
                checkBelowPointsAreValid();
                return mFarthestPointBelowReferenceProfile;
            }
        }
        public Cog3DVect2 ClosestPointBelowReferenceProfile
        {
            get
            {
                DisposedCk("ClosestPointBelowReferenceProfile");
                checkBelowPointsAreValid();
                return mClosestPointBelowReferenceProfile;
            }
        }
        public Cog3DVect2 LeftPoint
        {
            get
            {
                DisposedCk("LeftPoint");
                // Both LeftPoint and RightPoint depend on the single left/right flag, so they are
                // valid or invalid together.
                checkLeftRightPointsAreValid();
                return mLeftPoint;
            }
        }
        public Cog3DVect2 RightPoint
        {
            get
            {
                DisposedCk("RightPoint");
                checkLeftRightPointsAreValid();
                return mRightPoint;
            }
        }
        /// <summary>
        /// The three flag getters check only disposal, so a caller can test a flag before reading
        /// its points and avoid the ArgumentException.
        /// </summary>
        public Boolean LeftAndRightPointsAreValid
        {
            get
            {
                DisposedCk("LeftAndRightPointsAreValid");
                return mLeftAndRightPointsAreValid;
            }
        }
        public Boolean PointsAboveReferenceProfileAreValid
        {
            get
            {
                DisposedCk("PointsAboveReferenceProfileAreValid");
                return mPointsAboveReferenceProfileAreValid;
            }
        }
        public Boolean PointsBelowReferenceProfileAreValid
        {
            get
            {
                DisposedCk("PointsBelowReferenceProfileAreValid");
                return mPointsBelowReferenceProfileAreValid;
            }
        }
        #endregion "Farthest and closest points from the reference Profile"

        #region "Convenience methods"

        /// <summary>
        /// Convenience method to produce string summary of the results.
        /// </summary>
        /// <returns>string summary of the results</returns>
        public override string ToString()
        {
            // Ten entries in fixed order: the area, then for each group its flag followed by its
            // points (left/right, then above, then below). Disposal is not checked here.
            string[] lstResults = new string[10];
            bool Th= true;
            // Values are rounded to two decimals with Math.Round, for example an area of 3.14159
            // prints as "Area = 3.14".
            lstResults[0] = string.Format("Area = {0}", Math.Round(mArea, 2));
            lstResults[1] = string.Format("LeftAndRightPointsAreValid = {0}", mLeftAndRightPointsAreValid);
            // When the flag is true, X 1.236 and Y 0.5 give "LeftPoint = 1.24, 0.5". When it is
            // false, the fixed text "LeftPoint = N/A" is used and the stored point is not read.
            lstResults[2] = mLeftAndRightPointsAreValid == Th ? string.Format("LeftPoint = {0}, {1}", Math.Round(mLeftPoint.X, 2), Math.Round(mLeftPoint.Y, 2)) : "LeftPoint = N/A";
            lstResults[3] = mLeftAndRightPointsAreValid == Th ? string.Format("RightPoint = {0}, {1}", Math.Round(mRightPoint.X, 2), Math.Round(mRightPoint.Y, 2)) : "RightPoint = N/A";
            lstResults[4] = string.Format("PointsAboveReferenceProfileAreValid = {0}", mPointsAboveReferenceProfileAreValid);
            lstResults[5] = mPointsAboveReferenceProfileAreValid == Th ? string.Format("FarthestPointAboveReferenceProfile = {0}, {1}", Math.Round(mFarthestPointAboveReferenceProfile.X, 2), Math.Round(mFarthestPointAboveReferenceProfile.Y, 2)) : "FarthestPointAboveReferenceProfile = N/A";
            lstResults[6] = mPointsAboveReferenceProfileAreValid == Th ? string.Format("ClosestPointAboveReferenceProfile = {0}, {1}", Math.Round(mClosestPointAboveReferenceProfile.X, 2), Math.Round(mClosestPointAboveReferenceProfile.Y, 2)) : "ClosestPointAboveReferenceProfile = N/A";
            lstResults[7] = string.Format("PointsBelowReferenceProfileAreValid = {0}", mPointsBelowReferenceProfileAreValid);
            lstResults[8] = mPointsBelowReferenceProfileAreValid == Th ? string.Format("FarthestPointBelowReferenceProfile = {0}, {1}", Math.Round(mFarthestPointBelowReferenceProfile.X, 2), Math.Round(mFarthestPointBelowReferenceProfile.Y, 2)) : "FarthestPointBelowReferenceProfile = N/A";
            lstResults[9] = mPointsBelowReferenceProfileAreValid == Th ? string.Format("ClosestPointBelowReferenceProfile = {0}, {1}", Math.Round(mClosestPointBelowReferenceProfile.X, 2), Math.Round(mClosestPointBelowReferenceProfile.Y, 2)) : "ClosestPointBelowReferenceProfile = N/A";
              // All entries go on one line, separated by ", ".
              return string.Join(", ", lstResults);
        }
        /// <summary>
        /// sMsg becomes the object name reported by ObjectDisposedException, here the member that
        /// was being read.
        /// </summary>
        private void DisposedCk(String sMsg)
        {
            if (mIsDisposed)
            {
                throw (new ObjectDisposedException(sMsg));
            }
        }
        /// <summary>
        /// Reads the public flag property rather than the field, so the disposal check runs again
        /// before the validity test.
        /// </summary>
        private void checkLeftRightPointsAreValid()
        {
            if (!(LeftAndRightPointsAreValid))
            {
                throw new ArgumentException("Left And Right Points Are Not Valid");
            }
        }
        private void checkBelowPointsAreValid()
        {
            // Throws for both below points at once, because one flag covers the farthest and the
            // closest point.
            if (!(PointsBelowReferenceProfileAreValid))
            {
                throw new ArgumentException("Farthest and Closest Points Below The Reference Profile Are Not Valid");
            }
        }
        private void checkAbovePointsAreValid()
        {
            // The same check for the above group, used by FarthestPointAboveReferenceProfile and
            // ClosestPointAboveReferenceProfile.
            if (!(PointsAboveReferenceProfileAreValid))
            {
                throw new ArgumentException("Farthest and Closest Points Above The Reference Profile Are Not Valid");
            }
        }
        #endregion "Convenience methods"
    }
}
