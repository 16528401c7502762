namespace Cognex.VisionPro3D
{
  /// <summary>
  /// One root of a point cloud: a grid of points in its own space. No caller reaches a root through this
  /// interface beyond its number of points.
  /// </summary>
  public interface ICog3DPointCloudRoot
  {
    int NumPoints { get; }
  }
}
