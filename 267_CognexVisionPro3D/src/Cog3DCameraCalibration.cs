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
/// This class keeps track of the calibration parameters of a single camera, as well as the calculated transformational relationship between the three-dimensional and two-dimensional frame of reference. 
/// </summary>
[Serializable]
public partial class Cog3DCameraCalibration : CogSerializableObjectBase, IDisposable
{
    [NonSerialized]
    private bool mIsDisposed;

    /// <summary>
    /// Owned native camera calibration. The managed intrinsics and pose transforms are cached
    /// separately.
    /// </summary>
    [NonSerialized]
    private unsafe cc3DCameraCalib* mNorbelorPtr;

    [NonSerialized]
    private Cog3DCameraCalibrationIntrinsics mIntrinsic;

    [NonSerialized]
    private Cog3DTransformRigid mPhys3DFromCamera3D;

    [NonSerialized]
    private Cog3DTransformRigid mCamera3DFromPhys3D;

    /// <summary>
    /// Returns the internal parameters of the camera's intrinsic calibration.
    /// </summary>
    public Cog3DCameraCalibrationIntrinsics Raw2DFromCamera2D
    {
        get
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("Cog3DCameraCalibrationIntrinsics");
            }
            return mIntrinsic;
        }
    }

    /// <summary>
    /// Returns the world-frame to camera-frame transformation.
    /// </summary>
    public Cog3DTransformRigid Camera3DFromPhys3D
    {
        get
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("Camera3DFromPhys3D");
            }
            return mCamera3DFromPhys3D;
        }
    }

    /// <summary>
    /// Returns the camera-frame to world-frame transformation of this physical camera.
    /// </summary>
    public Cog3DTransformRigid Phys3DFromCamera3D
    {
        get
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("Phys3DFromCamera3D");
            }
            return mPhys3DFromCamera3D;
        }
    }

    /// <summary>
    /// Returns the native pointer for interop. Throws if disposed, or if the pointer is null.
    /// </summary>
    internal unsafe cc3DCameraCalib* GetNORBELOR()
    {
        if (mIsDisposed)
        {
            throw new ObjectDisposedException("GetNORBELOR");
        }
        cc3DCameraCalib* result = mNorbelorPtr;
        if (result == null)
        {
            throw new Cog3DInternalErrorException("Internal error");
        }
        return result;
    }

    /// <summary>
    /// Fills the caller-supplied native rectangle from X, Y, Width and Height, and returns that
    /// same pointer so the call can be used inline.
    /// </summary>
    internal unsafe static ccPelRect* ToNORBELORPelRect(ccPelRect* norbelorRect, Rectangle cogRect)
    {
        global::Module1.eoy(norbelorRect, cogRect.X, cogRect.Y, cogRect.Width, cogRect.Height);
        return norbelorRect;
    }

    /// <summary>
    /// Reads the origin X and Y through the returned pointers, and the width and height directly,
    /// to rebuild a System.Drawing rectangle.
    /// </summary>
    internal unsafe static Rectangle FromNORBELORPelRect(ccPelRect* norbelorRect)
    {
        int* ptr = global::Module1.ezb(global::Module1.ezl((dg*)norbelorRect));
        int* ptr2 = global::Module1.ezc(global::Module1.ezl((dg*)norbelorRect));
        return new Rectangle(*ptr, *ptr2, global::Module1.ezm((dg*)norbelorRect), global::Module1.ezn((dg*)norbelorRect));
    }

    private void ReleaseManaged()
    {
        ReleaseUnmanaged();
    }

    /// <summary>
    /// Frees the native object once, then drops the cached wrappers so they are no longer reachable
    /// through this object.
    /// </summary>
    private unsafe void ReleaseUnmanaged()
    {
        if (!mIsDisposed)
        {
            cc3DCameraCalib* ptr = mNorbelorPtr;
            if (ptr != null)
            {
                global::Module1.exi(ptr, 1u);
            }
            mNorbelorPtr = null;
            mIntrinsic = null;
            mPhys3DFromCamera3D = null;
            mCamera3DFromPhys3D = null;
        }
        mIsDisposed = true;
    }

    /// <summary>
    /// Transform a 3D point from the physical world frame of reference to the raw camera's 2D image coordinate positions.
    /// </summary>
    /// <param name="cameraCalibration">A Cog3DCameraCalibration component.</param>
    /// <param name="pointPhys3D">The three-dimensional point in the physical world frame of reference.</param>
    public static Cog3DVect2 operator *(Cog3DCameraCalibration cameraCalibration, Cog3DVect3 pointPhys3D)
    {
        if ((object)cameraCalibration == null)
        {
            throw new ArgumentNullException("cameraCalibration");
        }
        if (cameraCalibration.mIsDisposed)
        {
            throw new ArgumentException("cameraCalibration");
        }
        return cameraCalibration.MapPointFromPhys3DToRaw2D(pointPhys3D);
    }

    /// <summary>
    /// Returns <b>true</b> if the difference between two <b>Cog3DCameraCalibration</b> objects is less than or equal to epsilon, otherwise, <b>false</b> is returned.
    /// </summary>
    /// <param name="a">The Cog3DCameraCalibration object being compared.</param>
    /// <param name="b">The Cog3DCameraCalibration object being compared.</param>
    /// <param name="epsilon">The maximum acceptable difference between the members of <i>a</i> and <i>b</i>.</param>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool RealEqual(Cog3DCameraCalibration a, Cog3DCameraCalibration b, double epsilon)
    {
        // Null handling matches the intrinsics comparison: both null compare equal, only one null
        // compares unequal.
        if ((object)a == null)
        {
            return (object)b == null;
        }
        // Compares only the world-to-camera pose, not the inverse. The ROI must match exactly,
        // since a pixel rectangle has no tolerance.
        return (object)b != null && Cog3DCameraCalibrationIntrinsics.RealEqual(a.Raw2DFromCamera2D, b.Raw2DFromCamera2D, epsilon) && Cog3DTransformRigid.RealEqual(a.Camera3DFromPhys3D, b.Camera3DFromPhys3D, epsilon) && a.CalibRoiRaw2D == b.CalibRoiRaw2D;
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
