using System;
using Cognex.VisionPro;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;
using System.Drawing.Drawing2D;
using Cognex.VisionPro.Implementation;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
namespace Cognex.VisionPro3D;
/// <summary>
/// This object contains the calibration of the respective imaging devices performed by the <b>Cog3DCameraCalibTool</b>, including: intrinsic calibration, the perspective projection parameters, and the rigid pose of each imaging device.
/// </summary>
[Serializable]
public partial class Cog3DCameraCalibrationResult : CogSerializableObjectBase, IDisposable
{
    /// <summary>
    /// A static shared by every instance and every thread.
    /// </summary>
    private static Cog3DTransformRigid mAllThreadSharedMember = new Cog3DTransformRigid();

    [NonSerialized]
    private bool mIsDisposed;

    [NonSerialized]
    private unsafe cc3DCameraCalibResult* mNorbelorPtr;

    /// <summary>
    /// Indexed as [cameraIndex][platePoseIndex]; the accessor below relies on this order.
    /// </summary>
    [NonSerialized]
    private List<List<Cog3DTransformRigid>> mCalPlate3DFromCamera3Ds;

    [NonSerialized]
    private List<Cog3DTransformRigid> mCamera3DFromPhys3Ds;

    [NonSerialized]
    private List<Cog3DTransformRigid> mPhys3DFromCalPlate3Ds;

    [NonSerialized]
    private List<Cog3DCameraCalibrationIntrinsics> mRaw2DFromCamera2Ds;

    [NonSerialized]
    private List<Cog3DCameraCalibration> mRaw2DFromPhys3Ds;

    internal unsafe cc3DCameraCalibResult* GetNORBELOR()
    {
        if (mIsDisposed)
        {
            throw new ObjectDisposedException("GetNORBELOR");
        }
        cc3DCameraCalibResult* result = mNorbelorPtr;
        if (result == null)
        {
            throw new Cog3DInternalErrorException("Internal error");
        }
        return result;
    }

    /// <summary>
    /// Makes an owned native copy of initialNORBELOR, then builds the managed wrapper lists from that
    /// copy.
    /// </summary>
    internal unsafe Cog3DCameraCalibrationResult(cc3DCameraCalibResult* initialNORBELOR)
    {
        mIsDisposed = false;
        mNorbelorPtr = null;
        mCalPlate3DFromCamera3Ds = null;
        mCamera3DFromPhys3Ds = null;
        mPhys3DFromCalPlate3Ds = null;
        mRaw2DFromCamera2Ds = null;
        mRaw2DFromPhys3Ds = null;
        // Allocates 144 bytes of native storage, which the native copy routine below fills.
        cc3DCameraCalibResult* ptr = (cc3DCameraCalibResult*)global::Module1.@new(144ul);
        bool flag = false;
        cc3DCameraCalibResult* ptr2;
        try
        {
            if (ptr != null)
            {
                ptr2 = global::Module1.eqc(ptr, initialNORBELOR);
                flag = true;
            }
            else
            {
                ptr2 = null;
                flag = true;
            }
        }
        finally
        {
            // If the native copy throws, the flag stays false and the raw allocation is freed, so
            // nothing leaks.
            if (!flag)
            {
                global::Module1.delete(ptr);
            }
        }
        mNorbelorPtr = ptr2;
        // Must run after mNorbelorPtr is assigned, since the wrapper lists are built from the native
        // result.
        CreateCog3DObjects();
    }

    private void ReleaseManaged()
    {
        ReleaseUnmanaged();
    }

    /// <summary>
    /// Frees the native result once, then empties the nested lists and the flat lists so the
    /// wrappers are no longer reachable.
    /// </summary>
    private unsafe void ReleaseUnmanaged()
    {
        if (!mIsDisposed)
        {
            cc3DCameraCalibResult* ptr = mNorbelorPtr;
            if (ptr != null)
            {
                global::Module1.exl(ptr, 1u);
            }
            mNorbelorPtr = null;
            if (mCalPlate3DFromCamera3Ds != null)
            {
                for (int i = 0; i < mCalPlate3DFromCamera3Ds.Count; i++)
                {
                    // Inner lists may be null, so each one is cleared with a null check.
                    mCalPlate3DFromCamera3Ds[i]?.Clear();
                }
                mCalPlate3DFromCamera3Ds.Clear();
            }
            mCalPlate3DFromCamera3Ds = null;
            mCamera3DFromPhys3Ds?.Clear();
            mCamera3DFromPhys3Ds = null;
            mPhys3DFromCalPlate3Ds?.Clear();
            mPhys3DFromCalPlate3Ds = null;
            mRaw2DFromCamera2Ds?.Clear();
            mRaw2DFromCamera2Ds = null;
            mRaw2DFromPhys3Ds?.Clear();
            mRaw2DFromPhys3Ds = null;
        }
        mIsDisposed = true;
    }

    /// <summary>
    /// Retrieves a copy of the list of per-camera calibrations that map the physical world frame of reference to each raw camera image.
    /// </summary>
    public List<Cog3DCameraCalibration> GetRaw2DFromPhys3Ds()
    {
        if (mIsDisposed)
        {
            throw new ObjectDisposedException("Raw2DFromPhys3Ds");
        }
        // Returns a shallow copy: the list can be changed freely, but its elements are the same
        // shared calibration objects.
        return new List<Cog3DCameraCalibration>(mRaw2DFromPhys3Ds);
    }

    /// <summary>
    /// Retrieves a copy of the list of transformations from each calibration plate pose to the physical world frame of reference. 
    /// </summary>
    public List<Cog3DTransformRigid> GetPhys3DFromCalPlate3Ds()
    {
        if (mIsDisposed)
        {
            throw new ObjectDisposedException("Phys3DFromCalPlate3Ds");
        }
        return new List<Cog3DTransformRigid>(mPhys3DFromCalPlate3Ds);
    }

    /// <summary>
    /// Returns the transformation from the physical world frame of reference to the frame of the camera at the given index.
    /// </summary>
    /// <param name="cameraIndex">The imaging device's relative order number.</param>
    public Cog3DTransformRigid get_Camera3DFromPhys3D(int cameraIndex)
    {
        if (mIsDisposed)
        {
            throw new ObjectDisposedException("Camera3DFromPhys3D");
        }
        // The index must be in [0, camera count); anything else throws ArgumentException, not
        // ArgumentOutOfRangeException.
        if (cameraIndex >= 0 && cameraIndex < mCamera3DFromPhys3Ds.Count)
        {
            return mCamera3DFromPhys3Ds[cameraIndex];
        }
        throw new ArgumentException("cameraIndex is out of range.");
    }

    /// <summary>
    /// Returns the transformation from the frame of the given camera to the frame of the calibration plate at the given pose.
    /// </summary>
    /// <param name="platePoseIndex">The index of the calibration plate pose.</param>
    /// <param name="cameraIndex">The imaging device's relative order number assigned by the camera calibration tool.</param>
    public Cog3DTransformRigid get_CalPlate3DFromCamera3D(int platePoseIndex, int cameraIndex)
    {
        if (mIsDisposed)
        {
            throw new ObjectDisposedException("CalPlate3DFromCamera3D");
        }
        if (cameraIndex >= 0 && cameraIndex < mCalPlate3DFromCamera3Ds.Count)
        {
            if (platePoseIndex >= 0 && platePoseIndex < mCalPlate3DFromCamera3Ds[cameraIndex].Count)
            {
                return mCalPlate3DFromCamera3Ds[cameraIndex][platePoseIndex];
            }
            throw new ArgumentException("platePoseIndex is out of range.");
        }
        throw new ArgumentException("cameraIndex is out of range.");
    }

    /// <summary>
    /// Retrieves a copy of the list of intrinsic calibration parameters of each camera.
    /// </summary>
    public List<Cog3DCameraCalibrationIntrinsics> GetRaw2DFromCamera2Ds()
    {
        if (mIsDisposed)
        {
            throw new ObjectDisposedException("GetRaw2DFromCamera2Ds");
        }
        return new List<Cog3DCameraCalibrationIntrinsics>(mRaw2DFromCamera2Ds);
    }

    /// <summary>
    /// Lists overall residuals, then for each camera its coverage and the per-pose correspondences,
    /// coverage, pose and residuals.
    /// </summary>
    public override string ToString()
    {
        if (mIsDisposed)
        {
            throw new ObjectDisposedException("ToString");
        }
        string text = "< Camera calibration result ------Overall Residuals------" + Environment.NewLine;
        Cog3DResiduals overallResidualsRaw2D = OverallResidualsRaw2D;
        text = text + " ResidualRaw2D:" + overallResidualsRaw2D.ToString() + Environment.NewLine;
        Cog3DResiduals overallResidualsPhys3D = OverallResidualsPhys3D;
        text = text + " ResidualPhys3D:" + overallResidualsPhys3D.ToString() + Environment.NewLine;
        for (int i = 0; i < NumCameras; i++)
        {
            int num = i;
            text = text + "------Camera " + num.ToString() + "------" + Environment.NewLine;
            double num2 = get_FeatureCoverageOfCamera(i);
            text = text + " Coverage: " + num2.ToString() + Environment.NewLine;
            for (int j = 0; j < NumCalPlatePoses; j++)
            {
                int num3 = j;
                text = text + " -------- PlatePose " + num3.ToString() + "--------" + Environment.NewLine;
                int num4 = get_NumCorrespondences(j, i);
                text = text + " numCorrespondences: " + num4.ToString() + Environment.NewLine;
                // The indexer takes (pose, camera), in the same order as the other per-pose
                // accessors.
                double num5 = this[j, i];
                text = text + " coverage: " + num5.ToString() + Environment.NewLine;
                Cog3DTransformRigid cog3DTransformRigid = get_CalPlate3DFromCamera3D(j, i);
                text = text + " calPlate3DFromCamera3D " + cog3DTransformRigid.ToString() + Environment.NewLine;
                Cog3DResiduals residualsRaw = get_ResidualsRaw2D(j, i);
                text = text + " ResidualRaw2D:" + residualsRaw.ToString() + Environment.NewLine;
            }
        }
        return text + ">";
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
