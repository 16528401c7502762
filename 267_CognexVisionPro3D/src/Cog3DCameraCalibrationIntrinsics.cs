using System;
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
/// The intrinsic parameters (<b>Cog3DVect2</b> Scale, <b>Cog3DVect2</b> Translation, Skew, and a vector of type <b>Cog3DScalar</b>) of a camera.
/// </summary>
[Serializable]
public partial class Cog3DCameraCalibrationIntrinsics : CogSerializableObjectBase, IDisposable
{
    [NonSerialized]
    private bool mIsDisposed;

    /// <summary>
    /// Owned native copy of the intrinsic parameters, freed in ReleaseUnmanaged.
    /// </summary>
    [NonSerialized]
    private unsafe ccCalib2ParamsIntrinsic* mNorbelorPtr;

    /// <summary>
    /// Returns the native pointer for interop. Throws if disposed, or if construction left the
    /// pointer null.
    /// </summary>
    internal unsafe ccCalib2ParamsIntrinsic* GetNORBELOR()
    {
        if (mIsDisposed)
        {
            throw new ObjectDisposedException("GetNORBELOR");
        }
        ccCalib2ParamsIntrinsic* result = mNorbelorPtr;
        if (result == null)
        {
            throw new Cog3DInternalErrorException("Internal error");
        }
        return result;
    }

    /// <summary>
    /// Makes an owned native copy of initialNORBELOR, so this wrapper does not share the caller's native
    /// object.
    /// </summary>
    internal unsafe Cog3DCameraCalibrationIntrinsics(ccCalib2ParamsIntrinsic* initialNORBELOR)
    {
        mIsDisposed = false;
        mNorbelorPtr = null;
        // Allocates 8 bytes of native storage, which the native copy routine below fills.
        ccCalib2ParamsIntrinsic* ptr = (ccCalib2ParamsIntrinsic*)global::Module1.@new(8ul);
        bool flag = false;
        ccCalib2ParamsIntrinsic* ptr2;
        try
        {
            if (ptr != null)
            {
                ptr2 = global::Module1.frx(ptr, initialNORBELOR);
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
            // If the native copy throws, the flag stays false and the raw allocation is freed
            // here, so nothing leaks.
            if (!flag)
            {
                global::Module1.delete(ptr);
            }
        }
        mNorbelorPtr = ptr2;
    }

    private void ReleaseManaged()
    {
        ReleaseUnmanaged();
    }

    /// <summary>
    /// The disposed flag makes this idempotent: a second call will not free the native object
    /// again.
    /// </summary>
    private unsafe void ReleaseUnmanaged()
    {
        if (!mIsDisposed)
        {
            ccCalib2ParamsIntrinsic* ptr = mNorbelorPtr;
            if (ptr != null)
            {
                global::Module1.exf(ptr, 1u);
            }
            mNorbelorPtr = null;
        }
        mIsDisposed = true;
    }

    /// <summary>
    /// Returns <b>true</b> if the difference between two parameters is less than or equal to epsilon, otherwise, <b>false</b> is returned. 
    /// </summary>
    /// <param name="a">The Cog3DCameraCalibrationIntrinsics object being compared.</param>
    /// <param name="b">The Cog3DCameraCalibrationIntrinsics object being compared.</param>
    /// <param name="epsilon">The maximum acceptable difference between the members of <i>a</i> and <i>b</i>.</param>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool RealEqual(Cog3DCameraCalibrationIntrinsics a, Cog3DCameraCalibrationIntrinsics b, double epsilon)
    {
        // Two null references compare equal. A null and a non-null compare unequal.
        if ((object)a == null)
        {
            return (object)b == null;
        }
        // A different distortion model makes the two unequal whatever the numbers, since the
        // coefficient sets differ in meaning.
        if ((object)b == null || a.DistortionModel != b.DistortionModel)
        {
            return false;
        }
        Cog3DVect2 scale = b.Scale;
        if (!Cog3DVect2.RealEqual(a.Scale, scale, epsilon))
        {
            return false;
        }
        Cog3DVect2 translation = b.Translation;
        // Skew is compared by absolute difference. For example, 0.0012 and 0.0010 with epsilon
        // 0.0005 pass, because |0.0002| <= 0.0005.
        if (!Cog3DVect2.RealEqual(a.Translation, translation, epsilon) || !(Math.Abs(a.Skew - b.Skew) <= epsilon))
        {
            return false;
        }
        return Cog3DScalarCollection.RealEqual(a.GetKc(), b.GetKc(), epsilon);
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
