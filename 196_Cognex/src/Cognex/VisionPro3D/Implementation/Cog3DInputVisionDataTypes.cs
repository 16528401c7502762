namespace Cognex.VisionPro3D.Implementation
{
  /// <summary>The kind of 3D input that Cog3DVisionDataUtils.Get3DInputVisionData finds in vision data.</summary>
  public enum Cog3DInputVisionDataTypes
  {
    None,
    RangeImage,
    PointCloudMesh
  }
}
