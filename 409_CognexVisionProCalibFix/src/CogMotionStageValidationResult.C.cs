using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.CalibFix
{
/// <summary>
/// Use the <see cref="CogMotionStageValidationResult"/> class to interact with the
/// results of a motion stage validation, including results in the x, y, theta, scale, and skew metrics.
/// </summary>
[Serializable()]
public class CogMotionStageValidationResult : CogSerializableObjectBase
{
    // persistent data
    private CogMotionStageValidationMetricConstants mRequestedMetrics;
    /// <summary>
    /// ComputedMetrics is a flag set, and its bits alone decide whether GetMetricResults hands out
    /// a field; the field itself is not checked against null.
    /// </summary>
    private CogMotionStageValidationMetricConstants mComputedMetrics;
    private CogMotionStageValidationMetricResults mXScaleResults;
    private CogMotionStageValidationMetricResults mYScaleResults;
    private CogMotionStageValidationMetricResults mThetaScaleResults;
    private CogMotionStageValidationMetricResults mSkewResults;
    /// <summary>
    /// This array is null until something sets it, and GetFailedMetricResults returns it exactly as
    /// stored, so callers must allow for null.
    /// </summary>
    private CogMotionStageValidationFailedMetricResult[] mFailedMetricResultArray;

    /// <summary>
    /// Trivial constructor.
    /// </summary>
    private CogMotionStageValidationResult()
    {
        mRequestedMetrics = CogMotionStageValidationMetricConstants.None;
        mComputedMetrics = CogMotionStageValidationMetricConstants.None;

        mXScaleResults = null;
        mYScaleResults = null;
        mThetaScaleResults = null;
        mSkewResults = null;

        mFailedMetricResultArray = null;
    }

    /// <summary>
    /// Deserialization constructor.
    /// </summary>
    protected CogMotionStageValidationResult(SerializationInfo Info, StreamingContext Ctxt) :
        base(Info, Ctxt)
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public CogMotionStageValidationResult(CogMotionStageValidationResult other)
    {
        // trivial initialize
        mRequestedMetrics = CogMotionStageValidationMetricConstants.None;
        // Everything is reset before the null check so that every field is defined before an
        // exception can be thrown.
        mComputedMetrics = CogMotionStageValidationMetricConstants.None;

        mXScaleResults = null;
        mYScaleResults = null;
        mThetaScaleResults = null;
        mSkewResults = null;

        mFailedMetricResultArray = null;

        if (other == null)
        {
            throw new ArgumentNullException("other");
        }

        // copy from other
        mRequestedMetrics = other.mRequestedMetrics;
        // The requested and computed metric flags are plain enum values, so assigning them copies
        // them.
        mComputedMetrics = other.mComputedMetrics;

        CogMotionStageValidationMetricResults xOther = other.mXScaleResults;
        if (xOther != null)
        {
            // Each per-metric collection is copied through its copy constructor, which also copies
            // its elements and statistics.
            mXScaleResults = new CogMotionStageValidationMetricResults(xOther);
        }

        CogMotionStageValidationMetricResults yOther = other.mYScaleResults;
        if (yOther != null)
        {
            mYScaleResults = new CogMotionStageValidationMetricResults(yOther);
        }

        CogMotionStageValidationMetricResults thetaOther = other.mThetaScaleResults;
        if (thetaOther != null)
        {
            mThetaScaleResults = new CogMotionStageValidationMetricResults(thetaOther);
        }

        CogMotionStageValidationMetricResults skewOther = other.mSkewResults;
        if (skewOther != null)
        {
            mSkewResults = new CogMotionStageValidationMetricResults(skewOther);
        }

        CogMotionStageValidationFailedMetricResult[] otherFailedMetric = other.mFailedMetricResultArray;
        if (otherFailedMetric != null)
        {
            // A new array is built with each element copied, so the copy shares no failed-result
            // objects with the source; an empty source array gives an empty array, not null.
            int numResults = otherFailedMetric.Length;
            mFailedMetricResultArray = new CogMotionStageValidationFailedMetricResult[numResults];
            for (int i = 0; i < numResults; i++)
            {
                mFailedMetricResultArray[i] = new CogMotionStageValidationFailedMetricResult(other.mFailedMetricResultArray[i]);
            }
        }
    }

    /// <summary>
    /// The metrics (e.g., x, y, theta, scale, skew) that were requested
    /// by the user to compute for this tool.
    /// </summary>
    public CogMotionStageValidationMetricConstants RequestedMetrics
    {
        get
        {
            return (mRequestedMetrics);
        }
    }

    /// <summary>
    /// The metrics (e.g., x, y, theta, scale, skew) that were actually
    /// computed by this tool.
    /// </summary>
    public CogMotionStageValidationMetricConstants ComputedMetrics
    {
        get
        {
            return (mComputedMetrics);
        }
    }

    /// <summary>
    /// Determines whether results exist corresponding to a particular metric.
    /// This function is used, for example, to be sure no exception will
    /// be thrown if you call GetMetricResults(CogMotionStageValidationMetricConstants.Skew)
    /// if the CogMotionStageValidator was set to compute only x, y, and theta.
    /// </summary>
    /// <param name="whichMetric">The metric to test for.  A value of
    /// CogMotionStageValidationMetricConstants.All is not allowed.  There is no
    /// "result" for all metrics; only results for individual metrics.</param>
    /// <returns>True if there are results for the particular metric.</returns>
    public bool HasMetricResults(CogMotionStageValidationMetricConstants whichMetric)
    {
        // Combined flags, None and All are rejected here; only a single metric maps to one set of
        // results.
        if ((whichMetric != CogMotionStageValidationMetricConstants.XScale) &&
            (whichMetric != CogMotionStageValidationMetricConstants.YScale) &&
            (whichMetric != CogMotionStageValidationMetricConstants.ThetaScale) &&
            (whichMetric != CogMotionStageValidationMetricConstants.Skew))
        {
            throw new ArgumentException("whichMetric");
        }

        // Bitwise test: for example, if ComputedMetrics is XScale|YScale, asking for YScale gives
        // true and asking for Skew gives false.
        return ((mComputedMetrics & whichMetric) != CogMotionStageValidationMetricConstants.None);
    }

    /// <summary>
    /// Gets the results for a particular motion validation metric.  If there was a problem
    /// computing a particular metric, (e.g., the metric was set but no computation
    /// was performed due to insufficient image data, or a numerical problem
    /// occurred, e.g., log of negative number), GetMetricResults for that metric
    /// will throw an exception.
    /// </summary>
    /// <param name="whichMetric">The metric in question (see enum).</param>
    /// <returns>The results for the desired metric.</returns>
    public CogMotionStageValidationMetricResults GetMetricResults(CogMotionStageValidationMetricConstants whichMetric)
    {
        // The check runs before the switch, so the default case is reached only if a single metric
        // is accepted here and not handled below.
        if (HasMetricResults(whichMetric) == false)
        {
            throw new CogToolNoResultException("GetMetricResults");
        }

        CogMotionStageValidationMetricResults result;

        switch (whichMetric)
        {
            case CogMotionStageValidationMetricConstants.XScale:
                // The field is returned without a copy, so changes the caller makes show up in
                // this result.
                result = mXScaleResults;
                break;
            case CogMotionStageValidationMetricConstants.YScale:
                result=mYScaleResults;
                break;
            case CogMotionStageValidationMetricConstants.ThetaScale:
                result=mThetaScaleResults;
                break;
            case CogMotionStageValidationMetricConstants.Skew:
                result=mSkewResults;
                break;
            default:
                throw new ArgumentException("whichMetric");
        }

        return (result);
    }

    /// <summary>
    /// Gets the array of all results for metrics that were requested.  If there was a problem
    /// computing one or more metrics, (e.g., the metric was set but no computation
    /// was performed due to insufficient image data, or a numerical problem
    /// occurred, e.g., log of negative number), the particular <see cref="CogMotionStageValidationMetricResults"/>,
    /// e.g., requested results for the Y metric, will be empty (throw an exception if attempt to index into array)
    /// and descriptions of the failure modes are in the resulting <see cref="CogMotionStageValidationFailedMetricResult"/> array.
    /// </summary>
    /// <returns>The results and results on failed metrics for any metrics that were requested.</returns>
    public CogMotionStageValidationFailedMetricResult[] GetFailedMetricResults()
    {
        // The internal array itself is returned, not a copy.
        return (mFailedMetricResultArray);
    }
}
}
