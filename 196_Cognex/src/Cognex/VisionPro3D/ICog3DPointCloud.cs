using System.Collections.Generic;

namespace Cognex.VisionPro3D
{
  /// <summary>
  /// A point cloud: its points' positions and normals, one attribute value a point.
  /// </summary>
  public interface ICog3DPointCloud
  {
    IEnumerator<Cog3DPointCloudAttribute3F> GetPositionEnumerator();

    IEnumerator<Cog3DPointCloudAttribute3F> GetNormalEnumerator();
  }
}
