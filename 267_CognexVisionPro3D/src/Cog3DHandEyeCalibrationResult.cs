using System;
using System.Drawing;
using Cognex.VisionPro;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;
using System.Drawing.Drawing2D;
using Cognex.VisionPro.Implementation;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
namespace Cognex.VisionPro3D;
/// <summary>
/// The result of a hand-eye calibration consisting of the intrinsic calibration, a lens distortion model, and the rigid transformation from the hand to a moving camera or from a stationary camera to the robot base.
/// </summary>
[Serializable]
public partial class Cog3DHandEyeCalibrationResult : CogSerializableObjectBase, IDisposable
{
    [NonSerialized]
    private bool mIsDisposed;

    [NonSerialized]
    private unsafe cc3DHandEyeCalibrationResult* mNorbelorPtr;

    [NonSerialized]
    private Cog3DTransformRigid mMovingCamera3DFromHand3D;

    [NonSerialized]
    private Cog3DTransformRigid mRobotBase3DFromStationaryCamera3D;

    [NonSerialized]
    private Cog3DCameraCalibrationIntrinsics mRaw2DFromCamera2D;

    /// <summary>
    /// A plain Rectangle value, so it is not marked NonSerialized like the native-backed fields.
    /// </summary>
    private Rectangle mCalibRoiRaw2D;

    internal unsafe cc3DHandEyeCalibrationResult* GetNORBELOR()
    {
        if (mIsDisposed)
        {
            throw new ObjectDisposedException("GetNORBELOR");
        }
        cc3DHandEyeCalibrationResult* result = mNorbelorPtr;
        if (result == null)
        {
            throw new Cog3DInternalErrorException("Internal error");
        }
        return result;
    }

    private void ReleaseManaged()
    {
        ReleaseUnmanaged();
    }

    /// <summary>
    /// The rectangular reference ROI used in the process of the moving camera's intrinsic calibration.
    /// </summary>
    public Rectangle CalibRoiRaw2D
    {
        get
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("CalibRoiRaw2D");
            }
            return mCalibRoiRaw2D;
        }
    }

    /// <summary>
    /// The moving camera's rigid transformation relationship to the tool-tip. 
    /// </summary>
    public Cog3DTransformRigid MovingCamera3DFromHand3D
    {
        get
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("MovingCamera3DFromHand3D");
            }
            if (!IsCameraMoving)
            {
                throw new InvalidOperationException("MovingCamera3DFromHand3D: Not allowed for stationary camera.");
            }
            return mMovingCamera3DFromHand3D;
        }
    }

    /// <summary>
    /// The rigid transformation relationship between the stationary camera and the robot's base.
    /// </summary>
    public Cog3DTransformRigid RobotBase3DFromStationaryCamera3D
    {
        get
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("RobotBase3DFromStationaryCamera3D");
            }
            if (IsCameraMoving)
            {
                throw new InvalidOperationException("RobotBase3DFromStationaryCamera3D: Not allowed for moving camera.");
            }
            return mRobotBase3DFromStationaryCamera3D;
        }
    }

    /// <summary>
    /// The intrinsic parameters of the camera as determined by the <b>Cog3DHandEyeCalibTool</b> physical calibration process.
    /// </summary>
    public Cog3DCameraCalibrationIntrinsics Raw2DFromCamera2D
    {
        get
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("Raw2DFromCamera2D");
            }
            return mRaw2DFromCamera2D;
        }
    }

    /// <summary>
    /// Both branches end in releasing the native memory, because ReleaseManaged only forwards to
    /// ReleaseUnmanaged.
    /// </summary>
    protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool toDispose)
    {
        if (toDispose)
        {
            ReleaseManaged();
        }
        else
        {
            ReleaseUnmanaged();
        }
    }

    public void Dispose()
    {
        Dispose(toDispose: true);
        GC.SuppressFinalize(this);
    }
}
