/*
 * Keeps the settings for fitting center points to lines (mode, how the normal direction is
 * inferred, a search angle range and an optional timeout) together with a serializable list of
 * correspondences. Each property setter checks its input, stores only real changes and reports
 * them through OnChanged with the property's bit flag. The two angle setters keep the minimum at
 * or below the maximum by moving the other bound when needed. The copy constructor copies the
 * settings and builds a new copy of every correspondence, so the two collections share no items.
 */
using System;
using System.Linq;
using System.Security;
using System.Runtime.ExceptionServices;
using System.Reflection;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro
{
    #region CogCenterPointsToLines
    #region Class Declarations
    [Serializable()]
    [DefaultMember("Item")]
    public class CogCenterPointsToLines : CogSerializableCollectionBase<CogCenterPointsToLinesCorrespondence>
    {
        private CogCenterPointsToLinesModeConstants mMode;
        private CogCenterPointsToLinesNormalDirectionInferenceMethodConstants mNormalDirectionInferenceMethod;
        private double mSearchAngleMin;
        private double mSearchAngleMax;
        private bool mTimeoutEnabled;
        private double mTimeout;
        /// <summary>
        /// Each change flag is its own power of two, so flags can be added into one mask. Sf0 has
        /// the same value as SfMode, and SfNextSf is the next free bit for types that add their own
        /// flags.
        /// </summary>
        private const long Sf0 = 4L;
        public const long SfMode = 4L;
        public const long SfNormalDirectionInferenceMethod = 8L;
        public const long SfSearchAngleMin = 16L;
        public const long SfSearchAngleMax = 32L;
        public const long SfTimeoutEnabled = 64L;
        public const long SfTimeout = 128L;
        protected const long SfNextSf = 256L;
        // Serialization handler - called when an existing instance of this type needs to be read from a stream.
        protected CogCenterPointsToLines(SerializationInfo Info, StreamingContext Ctxt)
        : base(Info, Ctxt)
        {
        }
        #region Constructors
        // copy constructor
        public CogCenterPointsToLines(CogCenterPointsToLines Other)
        {
            #region Require
            // A null source is rejected before any field is touched, so a failed copy leaves no
            // partly filled collection.
            if (Other == null)
            {
                throw new ArgumentNullException("Other");
            }
            #endregion
            mMode = Other.mMode;
            mNormalDirectionInferenceMethod = Other.mNormalDirectionInferenceMethod;
            mSearchAngleMin = Other.mSearchAngleMin;
            mSearchAngleMax = Other.mSearchAngleMax;
            mTimeoutEnabled = Other.mTimeoutEnabled;
            mTimeout = Other.mTimeout;
            // Each item is rebuilt with the correspondence copy constructor instead of adding
            // Other's objects, so a later edit to an item in one collection does not show in the
            // other.
            int n = Other.Count;
            for (int i = 0; i < n; ++i)
            {
                Add(new CogCenterPointsToLinesCorrespondence(Other[i]));
            }
        }
        /// <summary>
        /// Sets the defaults: Single mode, convexity-based normal inference, a symmetric angle
        /// range around zero and timeout off.
        /// </summary>
        public CogCenterPointsToLines()
        {
            mMode = CogCenterPointsToLinesModeConstants.Single;
            mNormalDirectionInferenceMethod = CogCenterPointsToLinesNormalDirectionInferenceMethodConstants.InferFromConvexity;
            mSearchAngleMin = -0.08726646259971647; // -5 degrees
            mSearchAngleMax = 0.08726646259971647; // 5 degrees
            mTimeoutEnabled = false;
            // 2.0 * 60 * 1000 evaluates to 120000.0. The value is stored even though
            // TimeoutEnabled starts false.
            mTimeout = 2.0 * 60 * 1000;
        }
        #endregion
        public CogCenterPointsToLinesModeConstants Mode
        {
            get { return mMode; }
            set
            {
                // Only the two named members are accepted. Any other value cast to the enum throws
                // ArgumentException with a localized message formatted with "Mode", and the stored
                // mode stays as it was.
                switch (value)
                {
                    case CogCenterPointsToLinesModeConstants.Single:
                    case CogCenterPointsToLinesModeConstants.Double:
                        // Assigning the current mode again is a no-op and raises no change
                        // notification.
                        if (value != mMode)
                        {
                            mMode = value;
                            OnChanged(SfMode);
                        }
                        break;
                    default:
                        throw new ArgumentException(
                            string.Format(
                                CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1),
                                "Mode"
                            )
                        );
                }
            }
        }
        /// <summary>
        /// Raising the minimum above the maximum pulls the maximum up with it. Example: with min
        /// -0.087 and max 0.087, setting min to 0.2 makes both 0.2 and calls OnChanged(16 + 32 =
        /// 48).
        /// </summary>
        public double SearchAngleMin
        {
            get { return mSearchAngleMin; }
            set
            {
                if (value != mSearchAngleMin)
                {
                    long SfChanged = SfSearchAngleMin;
                    mSearchAngleMin = value;
                    // The new minimum is stored before this comparison, so the maximum is set to
                    // exactly the value just assigned.
                    if (value > mSearchAngleMax)
                    {
                        mSearchAngleMax = value;
                        SfChanged = SfSearchAngleMin + SfSearchAngleMax;
                    }
                    OnChanged(SfChanged);
                }
            }
        }
        /// <summary>
        /// Mirrors SearchAngleMin. A maximum below the current minimum drags the minimum down to
        /// it, and both flags are reported.
        /// </summary>
        public double SearchAngleMax
        {
            get { return mSearchAngleMax; }
            set
            {
                if (value != mSearchAngleMax)
                {
                    long SfChanged = SfSearchAngleMax;
                    mSearchAngleMax = value;
                    // Example: with min -0.087, setting max to -0.2 makes both -0.2 and reports
                    // mask 48. Setting max to 0.0 changes only the maximum and reports 32.
                    if (value < mSearchAngleMin)
                    {
                        mSearchAngleMin = value;
                        SfChanged = SfSearchAngleMin + SfSearchAngleMax;
                    }
                    OnChanged(SfChanged);
                }
            }
        }
        public bool TimeoutEnabled
        {
            get { return mTimeoutEnabled; }
            set
            {
                if (value != mTimeoutEnabled)
                {
                    mTimeoutEnabled = value;
                    OnChanged(SfTimeoutEnabled);
                }
            }
        }
        /// <summary>
        /// Zero is accepted. Only values below zero are refused.
        /// </summary>
        public double Timeout
        {
            get { return mTimeout; }
            set
            {
                // The range check runs before the equality test, so a negative value throws even
                // when nothing would change.
                if (value < 0)
                {
                    throw (new ArgumentOutOfRangeException("Timeout"));
                }
                if (value != mTimeout)
                {
                    mTimeout = value;
                    OnChanged(SfTimeout);
                }
            }
        }
        /// <summary>
        /// Works like Mode. Only InferFromConvexity and UseProvided are accepted, and anything else
        /// throws ArgumentException with the localized message formatted with the property name.
        /// </summary>
        public CogCenterPointsToLinesNormalDirectionInferenceMethodConstants NormalDirectionInferenceMethod
        {
            get { return mNormalDirectionInferenceMethod; }
            set
            {
                switch (value)
                {
                    case CogCenterPointsToLinesNormalDirectionInferenceMethodConstants.InferFromConvexity:
                    case CogCenterPointsToLinesNormalDirectionInferenceMethodConstants.UseProvided:
                        if (value != mNormalDirectionInferenceMethod)
                        {
                            mNormalDirectionInferenceMethod = value;
                            OnChanged(SfNormalDirectionInferenceMethod);
                        }
                        break;
                    default:
                        throw new ArgumentException(
                            string.Format(
                                CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1),
                                "NormalDirectionInferenceMethod"
                            )
                        );
                }
            }
        }
    }
    #endregion
    #endregion
}
