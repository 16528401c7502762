using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.LineMax.Implementation.Resources;

namespace Cognex.VisionPro.LineMax
{
    /// <summary>
    /// Stores the results of LineMax execution.
    /// LineMax results-object.
    /// </summary>
    [Serializable]
    public class CogLineMaxResult : CogSerializableObjectBase
    {
        #region Private Members and Initialization

        readonly int mID;
        readonly CogLineSegment mFoundLineSegment;
        readonly CogLineMaxPolarityConstants mLinePolarity;
        readonly double mContrast;
        readonly double mNormalizedContrast;
        readonly double mIntensity;
        readonly double mCoverage;
        readonly double mRMSError;
        readonly double mMaxError;
        readonly CogLineMaxEdgePointCollection mInliers;
        readonly int mNumProjectionRegions;
        readonly List<ICogTransform2D> mPixelFromClientSet;
        readonly string mLastRunSSN;

        #endregion Private Members and Initialization

        #region Serialization

        /// <summary>
        ///  Deserialization constructor
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="ctxt">Streaming context for serialization.</param>
        protected CogLineMaxResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt)
        { }
        #endregion Serialization

        #region Constructor
        /// <summary>
        /// Copies a <see cref="CogLineMaxResult"/>.
        /// </summary>
        /// <param name="other"></param>
        public CogLineMaxResult(CogLineMaxResult other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            mID = other.mID;
            mFoundLineSegment = new CogLineSegment(other.mFoundLineSegment);
            mLinePolarity = other.mLinePolarity;
            mContrast = other.mContrast;
            mNormalizedContrast = other.mNormalizedContrast;
            mIntensity = other.mIntensity;
            mCoverage = other.mCoverage;
            mRMSError = other.mRMSError;
            mMaxError = other.mMaxError;
            mInliers = new CogLineMaxEdgePointCollection(other.mInliers);
            mNumProjectionRegions = other.mNumProjectionRegions;
            // Linear transforms are copied through CogTransform2DLinear; any other transform type
            // is deep-copied.
            mPixelFromClientSet = new List<ICogTransform2D>(other.mPixelFromClientSet.Count);
            for (int i = 0; i < other.mPixelFromClientSet.Count; ++i)
            {
                var linear = other.mPixelFromClientSet[i] as CogTransform2DLinear;
                mPixelFromClientSet.Add(linear != null ? new CogTransform2DLinear(linear) : (ICogTransform2D)CogSerializer.DeepCopyObject(other.mPixelFromClientSet[i]));
            }
            mLastRunSSN = other.mLastRunSSN;
        }
        #endregion Constructor

        #region Internal Constructor
        internal unsafe CogLineMaxResult(int id, ccLineMaxResult* norbelorResult, double projectionLength, IEnumerable<ICogImage> inputImages)
        {
            Debug.Assert(ccLineMaxResult_GetFoundLineSegment(norbelorResult) != null);

            // Both a null sequence and an empty sequence are rejected, because the first image is
            // needed below.
            if ((inputImages == null) || (inputImages.Count() == 0))
                throw new ArgumentNullException("inputImages");

            mID = id;

            mPixelFromClientSet = new List<ICogTransform2D>(inputImages.Count());

            // find the lowest common tree node
            ICogImage firstImage = inputImages.ElementAt(0);
            // The first image sets the reference leaf name and the fully qualified space name.
            // Every other image must resolve to the same leaf name.
            var lcltn = LookupLeaf(firstImage.CoordinateSpaceTree, firstImage.SelectedSpaceName);
            var lcfq = LookupFQ(firstImage.CoordinateSpaceTree, firstImage.SelectedSpaceName);

            foreach (var img in inputImages)
            {
                if (img == null)
                    throw new System.ArgumentNullException("inputImages", CogLocalizer.GetString(typeof(CogLineMaxResourceKeys), CogLineMaxResourceKeys.RkNoneOfTheInputImagesCanBeNull));

                if (LookupLeaf(img.CoordinateSpaceTree, img.SelectedSpaceName) != lcltn)
                    throw new System.NotSupportedException(CogLocalizer.GetString(typeof(CogLineMaxResourceKeys), CogLineMaxResourceKeys.RkAllInputImagesMustHaveTheSameSelectedSpaceName));

                // If the fully qualified names differ between images, the result falls back to the
                // shared leaf name.
                if (LookupFQ(img.CoordinateSpaceTree, img.SelectedSpaceName) != lcfq)
                    lcfq = null;

                // One transform is stored per input image, in input order. This order lets an edge
                // point's FOVIndex select its own image's transform.
                mPixelFromClientSet.Add(img.GetTransform("#", "."));
            }

            if (lcfq != null)
                mLastRunSSN = lcfq;
            else
                mLastRunSSN = lcltn;

            // convert the NORBELOR results into .NET results
            var foundLine = ccLineMaxResult_GetFoundLineSegment(norbelorResult).ToCogLineSegment();
            mFoundLineSegment = foundLine;
            foundLine.SelectedSpaceName = mLastRunSSN;

            switch (ccLineMaxResult_GetLinePolarity(norbelorResult))
            {
                case ccLineMaxDefs.LinePolarity.PolarityDarkToLight:
                    mLinePolarity = CogLineMaxPolarityConstants.DarkToLight;
                    break;

                case ccLineMaxDefs.LinePolarity.PolarityLightToDark:
                    mLinePolarity = CogLineMaxPolarityConstants.LightToDark;
                    break;

                case ccLineMaxDefs.LinePolarity.PolarityEither:
                    mLinePolarity = CogLineMaxPolarityConstants.Either;
                    break;

                case ccLineMaxDefs.LinePolarity.PolarityMixed:
                    mLinePolarity = CogLineMaxPolarityConstants.Mixed;
                    break;

                default:
                    // A polarity value not listed above is treated as an error instead of being
                    // mapped to a default.
                    throw new InvalidEnumArgumentException();
            }
            mContrast = ccLineMaxResult_GetContrast(norbelorResult);
            mNormalizedContrast = ccLineMaxResult_GetNormalizedContrast(norbelorResult);
            mIntensity = ccLineMaxResult_GetIntensity(norbelorResult);
            mNumProjectionRegions = ccLineMaxResult_GetNumProjectionRegions(norbelorResult);
            mCoverage = ccLineMaxResult_GetCoverage(norbelorResult);
            mRMSError = ccLineMaxProjectionEi_GetRMSError(ccLineMaxResult_GetProjectionError(norbelorResult));
            mMaxError = ccLineMaxProjectionEi_GetMaxError(ccLineMaxResult_GetProjectionError(norbelorResult));

            // Any image that is not an 8-bit grey image is capped at the 16-bit maximum of 65535.
            double maxIntensity = (firstImage is CogImage8Grey) ? 255 : 65535;
            mInliers = new CogLineMaxEdgePointCollection(ccLineMaxResult_GetInliers(norbelorResult), projectionLength, maxIntensity);
        }

        #endregion Internal Constructor

        #region Internal/Private Methods

        /// <summary>
        /// The root name "#" and a missing tree are returned unchanged, without a lookup.
        /// </summary>
        internal string LookupLeaf(CogCoordinateSpaceTree tree, string nqName) { return ((tree == null || nqName == "#") ? nqName : tree.LookUpName(nqName, CogSpaceTreePathnameConstants.Leaf)); }

        internal string LookupFQ(CogCoordinateSpaceTree tree, string nqName) { return ((tree == null || nqName == "#") ? nqName : tree.LookUpName(nqName, CogSpaceTreePathnameConstants.FullyQualified)); }

        #endregion Internal/Private Methods

        #region Public Properties
        #region Value and Status Readouts

        /// <summary>
        /// The original identifier of the line result; a duplicate value of
        /// the ResultID parameter passed into Fit, useful for disambiguating
        /// results when running in fit-multiple mode.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Adaptive)]
        public int ID { get { return mID; } }

        /// <summary>
        /// Polarity specifies the contrast polarity of this line.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Adaptive)]
        public CogLineMaxPolarityConstants Polarity { get { return mLinePolarity; } }

        /// <summary>
        /// The direction of the detected line's tangent, in radians.
        /// </summary>
        /// <remarks>
        /// By convention, 0 radians is along the positive-x-axis. This
        /// angle is positive counter-clockwise.  The TangentAngle of the line
        /// is the same as the gradient angle of a dark-to-light
        /// edge.  The value of the LinesFound[].NormalAngle property
        /// is 90 degrees from this.
        /// </remarks>
        [CogFilterThreshold(CogFilterThresholdConstants.MicroscopeTools)]
        [CogPropertyTypeAdapter(typeof(CogRadian))]
        public double TangentAngle
        {
            get
            {
                var theLineSegment = mFoundLineSegment;
                if (theLineSegment != null)
                    return theLineSegment.Rotation;
                else
                    return 0;
            }
        }

        /// <summary>
        /// The direction of the line's normal vector, in radians.
        /// </summary>
        /// <remarks>
        /// By convention, 0 radians is along the positive-x-direction, and is positive
        /// counter-clockwise.  The LinesFound[].NormalAngle of the line is 90 degrees from the
        /// value of the LinesFound[].TangentAngle property.
        /// </remarks>
        [CogFilterThreshold(CogFilterThresholdConstants.MicroscopeTools)]
        [CogPropertyTypeAdapter(typeof(CogRadian))]
        public double NormalAngle
        {
            get
            {
                var theLineSegment = mFoundLineSegment;
                if (theLineSegment != null)
                {
                    double twistRad = theLineSegment.Rotation;
                    // The normal is the tangent rotated by pi/2. For a rotation of 0 this returns
                    // pi/2. At or above pi/2 it subtracts 3pi/2, which is the same direction as
                    // adding pi/2, minus one full turn.
                    if (twistRad < Math.PI / 2)
                        return twistRad + (Math.PI / 2);
                    else
                        return twistRad - Math.PI - (Math.PI / 2);
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// The minimum intensity difference of this line
        /// </summary>
        /// <value>
        /// double (0 to 65535)
        /// </value>
        public double Contrast { get { return mContrast; } }

        /// <summary>
        /// The minimum normalized intensity difference of this line
        /// </summary>
        /// <value>
        /// double (0 to 1)
        /// </value>
        public double NormalizedContrast { get { return mNormalizedContrast; } }
        /// <summary>
        /// The average of both side intensities.
        /// </summary>
        /// <value>
        /// double (0 to 65535)
        /// </value>
        public double Intensity { get { return mIntensity; } }

        /// <summary>
        /// The fraction of lines in the set of inliers, expressed as a number from 0 to 1.
        /// </summary>
        public double Coverage { get { return mCoverage; } }

        /// <summary>
        /// The RMS fit error, which equals sqrt(sum(inlier_fit_error ^ 2) / number_of_inliers).
        /// </summary>
        public double RMSError { get { return mRMSError; } }

        /// <summary>
        /// The line fit error for the inlier which is farthest from the line.
        /// </summary>
        public double MaxError { get { return mMaxError; } }

        /// <summary>
        /// The inlier edge points of this line.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Adaptive)]
        public CogLineMaxEdgePointCollection Inliers { get { return mInliers; } }

        /// <summary>
        /// The number of projection regions along the line
        /// </summary>
        public int NumProjectionRegions { get { return mNumProjectionRegions; } }
        #endregion Value and Status Readouts

        #region Results Nodes

        /// <summary>
        /// Construct the CogLine from the results.
        /// </summary>
        /// <returns>a new CogLine object that represents the line that was found.</returns>
        [CogFilterThreshold(CogFilterThresholdConstants.MicroscopeTools)]
        public CogLine GetLine()
        {
            return mFoundLineSegment.CreateLine();
        }

        /// <summary>
        /// Construct the CogLineSegment from the results.
        /// </summary>
        /// <returns>a new CogLineSegment object that represents the line segment found by LineMax.</returns>
        [CogFilterThreshold(CogFilterThresholdConstants.MicroscopeTools)]
        public CogLineSegment GetLineSegment()
        {
            // create copy of the line segment
            return new CogLineSegment(mFoundLineSegment);
        }

        #endregion Results Nodes

        #region Create Graphics
        /// <summary>
        /// Create graphics appropriate to represent the pose with the data being displayed.
        /// </summary>
        /// <returns>
        /// A top-level CogCompositeShape whose shapes represent the best fit line, line segment and the inlier list.
        /// </returns>
        public CogCompositeShape CreateResultGraphics(CogLineMaxResultGraphicConstants flags)
        {
            CogCompositeShape graphicsResult = new CogCompositeShape();

            graphicsResult.ID = mID;
            graphicsResult.SelectedSpaceName = mLastRunSSN;
            graphicsResult.Interactive = true;
            // XorComponents is set as the composition mode. The graphic also carries the result ID
            // and the last-run space name.
            graphicsResult.CompositionMode = CogCompositeShapeCompositionModeConstants.XorComponents;

            // Found line
            if ((flags & CogLineMaxResultGraphicConstants.FoundLine) != 0 && mFoundLineSegment != null)
            {
                var theLine = GetLine();
                theLine.Interactive = true;
                theLine.MouseCursor = CogStandardCursorConstants.Drag;
                theLine.Color = CogColorConstants.Green;
                if ((flags & CogLineMaxResultGraphicConstants.TipText) != 0)
                    theLine.TipText = CogLocalizer.FormatString(typeof(CogLineMaxResourceKeys), CogLineMaxResourceKeys.RkFoundLine_1, mID);
                // The found line is taken from "$", the same space used below for the inlier
                // marks, which are mapped back to input-image coordinates.
                theLine.SelectedSpaceName = "$";
                graphicsResult.Shapes.Add(theLine, CogRecordKeyConstants.FoundLine);
            }

            // Found line segment
            if ((flags & CogLineMaxResultGraphicConstants.FoundLineSegment) != 0 && mFoundLineSegment != null)
            {
                var lineSeg = GetLineSegment();
                lineSeg.Interactive = true;
                lineSeg.MouseCursor = CogStandardCursorConstants.Drag;
                lineSeg.Color = CogColorConstants.Green;
                lineSeg.EndPointAdornment = CogLineSegmentAdornmentConstants.StartCap;
                if ((flags & CogLineMaxResultGraphicConstants.TipText) != 0)
                    lineSeg.TipText = CogLocalizer.FormatString(typeof(CogLineMaxResourceKeys), CogLineMaxResourceKeys.RkFoundLineSegment_1, mID);
                lineSeg.SelectedSpaceName = "$";
                graphicsResult.Shapes.Add(lineSeg, CogRecordKeyConstants.FoundLineSegment);
            }

            // inlier points
            if ((flags & CogLineMaxResultGraphicConstants.Inliers) != 0)
            {
                var cmen = new CogGeneralContour();
                cmen.Interactive = true;
                cmen.MouseCursor = CogStandardCursorConstants.Drag;
                cmen.Color = CogColorConstants.Green;
                foreach (var pt in mInliers)
                {
                    // FOVIndex must index into the transforms collected from the input images at
                    // construction.
                    Debug.Assert(pt.FOVIndex < mPixelFromClientSet.Count);
                    var t = mPixelFromClientSet[pt.FOVIndex];
                    // The edge point's line direction is the gradient direction minus pi/2. That
                    // direction is mapped into the transform's space by the linear part of the
                    // transform at the origin.
                    var angle = t.LinearTransform(0, 0).MapAngle(pt.GradientDirection - Math.PI / 2);
                    double pX, pY;
                    t.MapPoint(pt.X, pt.Y, out pX, out pY);

                    // Half the projection length is drawn on each side of the point. For example,
                    // a projection of 10 gives a mark 10 pixels long, centred on the point.
                    var ldist = (pt.ProjectionLengthInPixels * 0.5);
                    var lcos = Math.Cos(angle) * ldist;
                    var lsin = Math.Sin(angle) * ldist;
                    double x1, y1, x2, y2;
                    var inverse = t.InvertBase(); // This transforms from calibrated
                    //	to input-image coordinates

                    inverse.MapPoint(pX - lcos, pY - lsin, out x1, out y1);
                    // The endpoints are found in mapped space and then inverted back, so each mark
                    // keeps its length and direction after mapping.
                    inverse.MapPoint(lcos + pX, lsin + pY, out x2, out y2);

                    cmen.AddLineSegment(null, 0, x1, y1, 0, x2, y2);
                }

                if ((flags & CogLineMaxResultGraphicConstants.TipText) != 0)
                    cmen.TipText = CogLocalizer.FormatString(typeof(CogLineMaxResourceKeys), CogLineMaxResourceKeys.RkLineInlier_1, mID);
                cmen.SelectedSpaceName = "$";
                graphicsResult.Shapes.Add(cmen, CogRecordKeyConstants.Inliers);
            }

            return graphicsResult;
        }
        #endregion Create Graphics
        #endregion Public Properties

        /// <summary>
        /// Record key constants
        /// </summary>
        private struct CogRecordKeyConstants
        {
            public static readonly string FoundLine = "FoundLine";
            public static readonly string FoundLineSegment = "FoundLineSegment";
            public static readonly string Inliers = "Inliers";
        }
    }
}
