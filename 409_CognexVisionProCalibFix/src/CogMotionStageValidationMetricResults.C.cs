using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.CalibFix
{
/// <summary>
/// Use the <see cref="CogMotionStageValidationMetricResult"/> class to interact with the
/// results of a motion stage validation, including results in the x, y, theta, scale, and skew metrics.
/// </summary>
[Serializable()]
public class CogMotionStageValidationMetricResults : CogSerializableCollectionBase<CogMotionStageValidationMetricResult>
{
    // persistent data
    private CogMotionStageValidationMetricConstants mMetric;
    /// <summary>
    /// Each statistics field stays null unless its metric was computed; HasMetric reads that null
    /// state, so a non-null value here is what makes the matching property readable.
    /// </summary>
    private CogStatisticsSimple mXScaleStats;
    private CogStatisticsSimple mYScaleStats;
    private CogStatisticsSimple mThetaScaleStats;
    private CogStatisticsSimple mSkewStats;

    /// <summary>
    /// The six overall residual fields have no metric guard and read 0.0 whenever nothing filled
    /// them in.
    /// </summary>
    private double mOverallXResidualMax;
    private double mOverallXResidualRMS;
    private double mOverallYResidualMax;
    private double mOverallYResidualRMS;
    private double mOverallThetaResidualMax;
    private double mOverallThetaResidualRMS;

    /// <summary>
    /// Trivial constructor.
    /// </summary>
    private CogMotionStageValidationMetricResults()
    {
        // Every field starts at its empty value, so an instance reports no metric and HasMetric
        // returns false for all four cases.
        mMetric = CogMotionStageValidationMetricConstants.None;

        mXScaleStats = null;
        mYScaleStats = null;
        mThetaScaleStats = null;
        mSkewStats = null;

        mOverallXResidualMax = 0.0;
        mOverallXResidualRMS = 0.0;
        mOverallYResidualMax = 0.0;
        mOverallYResidualRMS = 0.0;
        mOverallThetaResidualMax = 0.0;
        mOverallThetaResidualRMS = 0.0;
    }

    /// <summary>
    /// Deserialization constructor.
    /// </summary>
    protected CogMotionStageValidationMetricResults(SerializationInfo Info, StreamingContext Ctxt) : 
        base(Info, Ctxt)
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public CogMotionStageValidationMetricResults(CogMotionStageValidationMetricResults other)
    {
        // trivial initialize
        mMetric = CogMotionStageValidationMetricConstants.None;

        // Fields are reset before the null check, so every field holds a defined value before any
        // exception can be thrown.
        mXScaleStats = null;
        mYScaleStats = null;
        mThetaScaleStats = null;
        mSkewStats = null;

        mOverallXResidualMax = 0.0;
        mOverallXResidualRMS = 0.0;
        mOverallYResidualMax = 0.0;
        mOverallYResidualRMS = 0.0;
        mOverallThetaResidualMax = 0.0;
        mOverallThetaResidualRMS = 0.0;

        if (other == null)
        {
            throw new ArgumentNullException("other");
        }

        // copy from other
        int i = 0;
        // Each element is copied through its own copy constructor, so changing an entry in the
        // copy never alters the source collection.
        for (int max = other.Count; i < max; i++)
        {
            Add(new CogMotionStageValidationMetricResult(other[i]));
        }

        // The metric is copied after the elements, so Metric matches the source even when the
        // source collection is empty.
        mMetric = other.mMetric;

        CogStatisticsSimple xOther = other.mXScaleStats;
        if (xOther != null)
        {
            // The statistics are copied only when present, because a null here has to stay null
            // for HasMetric to keep giving the same answer as the source.
            mXScaleStats = new CogStatisticsSimple(xOther);
        }

        CogStatisticsSimple yOther = other.mYScaleStats;
        if (yOther != null)
        {
            mYScaleStats = new CogStatisticsSimple(yOther);
        }

        CogStatisticsSimple thetaOther = other.mThetaScaleStats;
        if (thetaOther != null)
        {
            mThetaScaleStats = new CogStatisticsSimple(thetaOther);
        }

        CogStatisticsSimple skewOther = other.mSkewStats;
        if (skewOther != null)
        {
            mSkewStats = new CogStatisticsSimple(skewOther);
        }

        // Plain doubles are copied by value, so these six assignments finish the copy.
        mOverallXResidualMax = other.mOverallXResidualMax;
        mOverallXResidualRMS = other.mOverallXResidualRMS;
        mOverallYResidualMax = other.mOverallYResidualMax;
        mOverallYResidualRMS = other.mOverallYResidualRMS;
        mOverallThetaResidualMax = other.mOverallThetaResidualMax;
        mOverallThetaResidualRMS = other.mOverallThetaResidualRMS;
    }

    /// <summary>
    /// Gets the metric for the results.
    /// </summary>
    public CogMotionStageValidationMetricConstants Metric
    {
        get
        {
            return (mMetric);
        }
    }

    /// <summary>
    /// X calibration scaling factor statistics.
    /// </summary>
    public CogStatisticsSimple XScaleStatistics
    {
        get
        {
            // The getter throws instead of returning null, so a caller cannot mistake a missing
            // metric for statistics with no samples.
            if (this.HasMetric(CogMotionStageValidationMetricConstants.XScale) == false)
            {
                throw new CogToolNoResultException("XScaleStatistics");
            }

            return (mXScaleStats);
        }
    }

    /// <summary>
    /// Y calibration scaling factor statistics.
    /// </summary>
    public CogStatisticsSimple YScaleStatistics
    {
        get
        {
            if (this.HasMetric(CogMotionStageValidationMetricConstants.YScale) == false)
            {
                throw new CogToolNoResultException("YScaleStatistics");
            }

            return (mYScaleStats);
        }
    }

    /// <summary>
    /// Theta calibration scaling factor statistics.
    /// </summary>
    public CogStatisticsSimple ThetaScaleStatistics
    {
        get
        {
            if (this.HasMetric(CogMotionStageValidationMetricConstants.ThetaScale) == false)
            {
                throw new CogToolNoResultException("ThetaScaleStatistics");
            }

            return (mThetaScaleStats);
        }
    }

    /// <summary>
    /// Skew calibration scaling factor statistics.
    /// </summary>
    public CogStatisticsSimple SkewStatisticsInRadians
    {
        get
        {
            // The skew statistics are stored in radians, as the property name says, unlike the
            // scale statistics, which carry no unit.
            if (this.HasMetric(CogMotionStageValidationMetricConstants.Skew) == false)
            {
                throw new CogToolNoResultException("SkewStatisticsInRadians");
            }

            return (mSkewStats);
        }
    }

    /// <summary>
    /// Largest absolute overall X residual.  An overall X residual is the
    /// X residual from a run common to all X values.
    /// </summary>
    public double OverallXResidualMax
    {
        get
        {
            return (mOverallXResidualMax);
        }
    }

    /// <summary>
    /// RMS of all overall X residuals. An overall X residual is the
    /// X residual from a run common to all X values.
    /// </summary>
    public double OverallXResidualRMS
    {
        get
        {
            return (mOverallXResidualRMS);
        }
    }

    /// <summary>
    /// Largest absolute overall Y residual.  An overall Y residual is the
    /// Y residual from a run common to all Y values.
    /// </summary>
    public double OverallYResidualMax
    {
        get
        {
            return (mOverallYResidualMax);
        }
    }

    /// <summary>
    /// RMS of all overall Y residuals.  An overall Y residual is the
    /// Y residual from a run common to all Y values.
    /// </summary>
    public double OverallYResidualRMS
    {
        get
        {
            return (mOverallYResidualRMS);
        }
    }

    /// <summary>
    /// Largest absolute overall theta residual in radians. An overall
    /// theta residual is the theta residual from a run common to all
    /// theta values.
    /// </summary>
    public double OverallThetaResidualInRadiansMax
    {
        get
        {
            return (mOverallThetaResidualMax);
        }
    }

    /// <summary>
    /// RMS of all overall theta residuals in radians.  An overall
    /// theta residual is the theta residual from a run common to all
    /// theta values.
    /// </summary>
    public double OverallThetaResidualInRadiansRMS
    {
        get
        {
            return (mOverallThetaResidualRMS);
        }
    }

    /// <summary>
    /// Determine whether a particular metric exists in these results, e.g., 
    /// if the CogMotionStageValidator was set to measure x, y, and theta, 
    /// and these results are for x, calling HasMetric(CogMotionStageValidationMetricConstants.XScale)
    /// will return true, while calling HasMetric(CogMotionStageValidationMetricConstants.YScale) will
    /// return false.
    /// </summary>
    /// <param name="whichMetric">The metric to ask for.</param>
    /// <returns>True if the metric is in the results.</returns>
    public bool HasMetric(CogMotionStageValidationMetricConstants whichMetric)
    {
        bool result = false;

        // Only the four single metrics are accepted; None, All or any combination of flags reaches
        // the default case and throws.
        switch (whichMetric)
        {
            case CogMotionStageValidationMetricConstants.XScale:
                // The result only becomes true when the matching statistics are non-null, so a
                // metric that was requested but never filled in reads as absent.
                result = (mXScaleStats != null) ? true : result;
                break;
            case CogMotionStageValidationMetricConstants.YScale:
                result = (mYScaleStats != null) ? true : result;
                break;
            case CogMotionStageValidationMetricConstants.ThetaScale:
                result = (mThetaScaleStats != null) ? true : result;
                break;
            case CogMotionStageValidationMetricConstants.Skew:
                result = (mSkewStats != null) ? true : result;
                break;
            default:
                throw new ArgumentException("whichMetric");
        } // end switch

        return (result);
    }
}
}
