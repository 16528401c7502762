namespace Cognex.VisionPro3D
{
  public partial class Cog3DPointCloudMeshRoot
  {
    /// <summary>The number of points in the root's grid (width times height).</summary>
    public virtual unsafe int NumPoints
    {
      get
      {
        DisposedCk();
        Telviren.PointCloud.QuadMeshRoot* root = TelvirenNative.ToQuadMeshRoot(mTelvirenRoot.GetPointer());
        int n = (root == null) ? 0 : root->Width * root->Height;
        System.GC.KeepAlive(this);
        return n;
      }
    }
  }
}
