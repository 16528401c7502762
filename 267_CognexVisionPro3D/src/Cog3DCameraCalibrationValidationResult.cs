/*
 * Owns a native camera-calibration validation result through a raw pointer and exposes it as
 * managed objects. CreateCameraCalibResult reads the embedded calibration result from the native
 * object and wraps it in a Cog3DCameraCalibrationResult, whose constructor copies that native data
 * into its own allocation. Both disposal paths end in ReleaseUnmanaged, which frees the native
 * object once and clears the wrapper.
 */
using System;
using Cognex.VisionPro;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;
using System.Drawing.Drawing2D;
using Cognex.VisionPro.Implementation;
using System.Xml.Serialization;
namespace Cognex.VisionPro3D;
/// <summary>
/// The result of validating a camera calibration.
/// </summary>
[Serializable]
public partial class Cog3DCameraCalibrationValidationResult : CogSerializableObjectBase, IDisposable
{
    [NonSerialized]
    private bool mIsDisposed;

    /// <summary>
    /// Owned by this instance: it is freed and set to null in ReleaseUnmanaged, after which
    /// GetNORBELOR throws.
    /// </summary>
    [NonSerialized]
    private unsafe cc3DValidateCameraCalibResult* mNorbelorPtr;

    [NonSerialized]
    private Cog3DCameraCalibrationResult mCameraCalibResult;

    /// <summary>
    /// Contains the camera calibration information computed using the validation fixture.
    /// </summary>
    public Cog3DCameraCalibrationResult CameraCalibrationResult
    {
        get
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("CameraCalibrationResult");
            }
            return mCameraCalibResult;
        }
    }

    private Cog3DCameraCalibrationValidationResult()
    {
    }

    internal unsafe cc3DValidateCameraCalibResult* GetNORBELOR()
    {
        if (mIsDisposed)
        {
            throw new ObjectDisposedException("GetNORBELOR");
        }
        cc3DValidateCameraCalibResult* result = mNorbelorPtr;
        // A live object with no native result is reported as an internal error instead of
        // returning a null pointer to native callers.
        if (result == null)
        {
            throw new Cog3DInternalErrorException("Internal error");
        }
        return result;
    }

    /// <summary>
    /// Needs the native pointer to be set first, because GetNORBELOR throws otherwise; a second
    /// call replaces the earlier wrapper.
    /// </summary>
    internal unsafe void CreateCameraCalibResult()
    {
        mCameraCalibResult = new Cog3DCameraCalibrationResult(global::Module1.eqp(GetNORBELOR()));
    }

    private void ReleaseManaged()
    {
        ReleaseUnmanaged();
    }

    private unsafe void ReleaseUnmanaged()
    {
        // This guard makes repeated disposal a no-op apart from setting the flag again.
        if (!mIsDisposed)
        {
            cc3DValidateCameraCalibResult* ptr = mNorbelorPtr;
            if (ptr != null)
            {
                global::Module1.exr(ptr, 1u);
            }
            mNorbelorPtr = null;
            mCameraCalibResult = null;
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

    public void Dispose()
    {
        Dispose(toDispose: true);
        GC.SuppressFinalize(this);
    }
}
