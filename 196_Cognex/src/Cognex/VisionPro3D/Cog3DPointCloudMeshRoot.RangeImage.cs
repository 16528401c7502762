using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro3D
{
  public partial class Cog3DPointCloudMeshRoot
  {
    /// <summary>
    /// A root holding a range image's points: pixeldata's heights mapped through imageFromStorage, masked by maskdata
    /// (or all valid when it is null). The engine's native layer makes the points.
    /// </summary>
    public unsafe Cog3DPointCloudMeshRoot(ICog3DTransform imageFromStorage, CogImage16Grey pixeldata, CogImage8Grey maskdata)
    {
      mIsDisposed = false;
      mTelvirenRoot = null;
      if (imageFromStorage == null)
      {
        throw new ArgumentNullException("imageFromStorage");
      }
      if (pixeldata == null)
      {
        throw new ArgumentNullException("pixeldata");
      }
      ValidateGreyImageArgs(pixeldata, maskdata);
      mTelvirenRoot = new PointCloudHandle(TelvirenNative.QuadMeshRootFromRangeImage());
    }
  }
}
