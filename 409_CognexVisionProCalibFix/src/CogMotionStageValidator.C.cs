using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.CalibFix
{

/// <summary>
/// Use the <c>CogMotionStageValidator</c> tool to compare a calibration grid to a
/// measured set of grid positions.  In other words, use the <c>CogMotionStageValidator</c> tool
/// to compare where a set of motion stage targets were commanded to go to 
/// the global cartesian coordinates computed from fiducial means.  <c>CogMotionStageValidator</c>
/// will compute, for a set of grid measurements, means and RMS residual in x, y and theta, as
/// well as global scaling along x or y (but not both), theta scaling, and skew.  Residuals and
/// scaling parameters are computed as appropriate for each type of frame grabber and
/// motion stage.
/// </summary>
[Serializable()]
public class CogMotionStageValidator : CogSerializableChangedEventBase, IDisposable
{
    //nonpersistent data
    [NonSerialized]
    private bool mIsDisposed;

    // persistent data
    private CogMotionStageValidationMetricConstants mMetrics;
    /// <summary>
    /// The timeout setting persists with mMetrics; the nonserialized disposed flag is not stored
    /// with them.
    /// </summary>
    private bool mTimeoutEnabled;
    private double mTimeout;

    /// <summary>
    /// SfCurrent = bit 0 = 1L;
    /// </summary>
    private const long Sf0 = 1L;

    /// <summary>
    /// My bit for Metrics = 1 shl 0
    /// </summary>
    public const long SfMetrics = 1L;

    /// <summary>
    /// My bit for TimeoutEnabled = 1 shl 1
    /// </summary>
    public const long SfTimeoutEnabled = 2L;

    /// <summary>
    /// My bit for Timeout = 1 shl 2
    /// </summary>
    public const long SfTimeout = 4L;

    /// <summary>
    /// SfNext = 1 shl 3
    /// </summary>
    protected const long SfNextSf = 8;

    /// <summary>
    /// Deserialization constructor.
    /// </summary>
    protected CogMotionStageValidator(SerializationInfo Info, StreamingContext Ctxt)
      : base(Info, Ctxt)
    {
        // Only the disposed flag and the default metrics are set here; no other field gets a value
        // in this body.
        mIsDisposed = false;
        mMetrics = CogMotionStageValidationMetricConstants.All;
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public CogMotionStageValidator(CogMotionStageValidator other)
    {
        mIsDisposed = false;
        if (other == null)
        {
            throw new ArgumentNullException("other");
        }

        //
        // Copy from other
        HasChanged = other.HasChanged;

        // The copy does not set up or carry over a disposed state, so copying a disposed validator
        // gives one whose properties can still be read.
        mMetrics = other.mMetrics;
        mTimeout = other.mTimeout;
        mTimeoutEnabled = other.mTimeoutEnabled;
    }

    /// <summary>
    /// Trivial constructor.
    /// </summary>
    public CogMotionStageValidator()
    {
        mIsDisposed = false;
        mMetrics = CogMotionStageValidationMetricConstants.All;
        mTimeoutEnabled = false;
        // The default timeout is 120000 ms, which is 2 minutes; it only applies when
        // TimeoutEnabled is true.
        mTimeout = 120000.0;
    }

    #region dispose

    private void ReleaseManaged()
    {
        MarkDisposed();
    }

    /// <summary>
    /// Releases all resources used by this <see cref="CogMotionStageValidator"/>.
    /// </summary>
    /// <remarks>
    /// <para>This method overrides <see cref="CogSerializable.Dispose"/>.</para>
    /// <para>Invoke the <see cref="Dispose()"/> method when you have finished using the <see cref="CogMotionStageValidator"/>, and want to
    /// release any resources held by it, without waiting for the automatic clean-up when it is destroyed. As well as freeing the
    /// overhead of the garbage collector, explicitly disposing of objects may help you avoid problems caused by objects being brought
    /// to life unintentionally when references to them are accidentally created during the garbage collection process. Calling the
    /// <see cref="Dispose()"/> method also prevents the automatic clean-up — by the garbage collector — of the resources held by this
    /// <see cref="CogMotionStageValidator"/>, helping to avoid redundant processing. Once you have called <see
    /// cref="Dispose()"/>, you cannot restore the disposed object, nor access any values (e.g.,
    /// <see cref="Metrics"/>), or make any further property changes.</para>
    /// </remarks>
    public override sealed void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// For NORBELOR internal use only.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
        // Both branches only mark the object as disposed, since there is nothing else to release.
        if (A_0)
        {
            ReleaseManaged();
        }
        else
        {
            MarkDisposed();
        }
    }

    private void MarkDisposed()
    {
        mIsDisposed = true;
    }

    #endregion dispose

    /// <summary>
    /// Gets or sets a value defining which motion stage validation metrics
    /// to compute.
    /// </summary>
    public CogMotionStageValidationMetricConstants Metrics
    {
        get
        {
            if (mIsDisposed == true)
            {
                throw new ObjectDisposedException("Metrics");
            }
            return mMetrics;
        }
        set
        {
            if (mIsDisposed == true)
            {
                throw new ObjectDisposedException("Metrics");
            }

            // OnChanged is raised only when the value really changes, so setting the same metrics
            // again fires no change event.
            if (value != mMetrics)
            {
                mMetrics = value;
                OnChanged(CogMotionStageValidator.SfMetrics);
            }
        }
    }

    /// <summary>
    /// Gets or sets whether or not to enable the timeout setting.
    /// </summary>
    public bool TimeoutEnabled
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            if (mIsDisposed == true)
            {
                throw new ObjectDisposedException("TimeoutEnabled");
            }
            return mTimeoutEnabled;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            // This setter has no disposed check, unlike its getter and the other setters.
            if (value != mTimeoutEnabled)
            {
                mTimeoutEnabled = value;
                OnChanged(CogMotionStageValidator.SfTimeoutEnabled);
            }
        }
    }

    /// <summary>
    /// Gets or sets the number of milliseconds to wait before
    /// consider that the live attempt at reading the frames timed out.
    ///  The default value is 120000, i.e., 2 minutes.
    /// </summary>
    public double Timeout
    {
        get
        {
            if (mIsDisposed == true)
            {
                throw new ObjectDisposedException("Timeout");
            }
            return mTimeout;
        }
        set
        {
            if (mIsDisposed == true)
            {
                throw new ObjectDisposedException("Timeout");
            }

            // Zero and negative timeouts are rejected before the comparison, so mTimeout stays
            // positive once a value has been set through this setter.
            if (value <= 0.0)
            {
                throw new ArgumentOutOfRangeException("Timeout");
            }
            
            // Setting the current value again raises no change event.
            if (value != mTimeout)
            {
                mTimeout = value;
                OnChanged(CogMotionStageValidator.SfTimeout);
            }
        }
    }

    /// <summary>
    /// Get parameters
    /// </summary>
    unsafe internal ccMotionStageValidationParams* GetNORBELORParams(ccMotionStageValidationParams* other)
    {
        // The params struct is filled in place through the pointer that was passed in, and that
        // same pointer is returned.
        Module1.bom(other, 15u);

        // The requested metrics.
        uint requestedMetrics = (uint)Module1.ash(mMetrics);
        // The metric flags are converted to an unsigned value before they are passed on; the
        // timeout settings are not written here.
        Module1.bon(other, requestedMetrics);

        return other;
    }
}
}
