/*
 * Holds a hand-eye validation outcome as two managed parts: a camera-calibration validation result
 * and position residuals in the physical frame. It has no native pointer of its own. It can be
 * built by deserialization, by copying another instance, or internally from the two parts. Both
 * property getters throw once disposed, and disposal only drops the camera validation result
 * reference.
 */
using System;
using Cognex.VisionPro;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Implementation;
using System.Xml.Serialization;
namespace Cognex.VisionPro3D;
/// <summary>
/// A set of hand-eye calibration statistics that measures the accuracy of a camera's intrinsic calibration and lens distortion parameters. 
/// </summary>
[Serializable]
public class Cog3DHandEyeCalibrationValidationResult : CogSerializableObjectBase, IDisposable
{
    [NonSerialized]
    private bool mIsDisposed;

    /// <summary>
    /// Unlike the disposal flag, both fields are serialized with the object.
    /// </summary>
    private Cog3DCameraCalibrationValidationResult mCameraCalibrationValidationResult;

    private Cog3DPositionResiduals mPositionResidualsPhys3D;

    /// <summary>
    /// The validation result of the camera calibration.
    /// </summary>
    public Cog3DCameraCalibrationValidationResult CameraCalibrationValidationResult
    {
        get
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("CameraCalibrationValidationResult");
            }
            return mCameraCalibrationValidationResult;
        }
    }

    /// <summary>
    /// The position residuals of the calibration in the physical world frame of reference.
    /// </summary>
    public Cog3DPositionResiduals PositionResidualsPhys3D
    {
        get
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("PositionResidualsPhys3D");
            }
            return mPositionResidualsPhys3D;
        }
    }

    /// <summary>
    /// The disposal flag is not serialized, so a deserialized object always starts undisposed.
    /// </summary>
    protected Cog3DHandEyeCalibrationValidationResult(SerializationInfo info, StreamingContext ctxt)
        : base(info, ctxt)
    {
        mIsDisposed = false;
    }

    /// <summary>
    /// Constructor builds a Cog3DHandEyeCalibrationValidationResult object with another Cog3DHandEyeCalibrationValidationResult object.
    /// </summary>
    /// <param name="other">The Cog3DHandEyeCalibrationValidationResult object to initialize this object.</param>
    public Cog3DHandEyeCalibrationValidationResult(Cog3DHandEyeCalibrationValidationResult other)
    {
        mIsDisposed = false;
        if ((object)other == null)
        {
            throw new ArgumentNullException("other");
        }
        // A disposed source has its camera validation result set to null, so copying from it is
        // refused up front.
        if (other.mIsDisposed)
        {
            throw new ObjectDisposedException("other");
        }
        // A new validation result object is built from the source's, so the copy does not hold the
        // same reference to it.
        mCameraCalibrationValidationResult = new Cog3DCameraCalibrationValidationResult(other.mCameraCalibrationValidationResult);
        mPositionResidualsPhys3D = other.mPositionResidualsPhys3D;
    }

    /// <summary>
    /// Stores both arguments exactly as given, with no null checks.
    /// </summary>
    internal Cog3DHandEyeCalibrationValidationResult(Cog3DCameraCalibrationValidationResult cameraCalibValidationResult, Cog3DPositionResiduals handEyeCalibValidationResidualsPhys3D)
    {
        mIsDisposed = false;
        mCameraCalibrationValidationResult = cameraCalibValidationResult;
        mPositionResidualsPhys3D = handEyeCalibValidationResidualsPhys3D;
    }

    private Cog3DHandEyeCalibrationValidationResult()
    {
    }

    private void ReleaseManaged()
    {
        ReleaseUnmanaged();
    }

    private void ReleaseUnmanaged()
    {
        // Drops the camera validation result reference without calling its Dispose; the residuals
        // stay assigned but cannot be read, since the getters throw after this.
        if (!mIsDisposed)
        {
            mCameraCalibrationValidationResult = null;
        }
        mIsDisposed = true;
    }

    protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool toDispose)
    {
        if (toDispose)
        {
            ReleaseManaged();
            return;
        }
        ReleaseUnmanaged();
    }

    /// <summary>
    /// Suppressing finalization is fine here because Dispose(true) has already done all the release
    /// work.
    /// </summary>
    public void Dispose()
    {
        Dispose(toDispose: true);
        GC.SuppressFinalize(this);
    }
}
