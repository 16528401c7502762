namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
  /// <summary>
  /// Indicates the progress of upgrading a project document.
  /// </summary>
  public class ProjectUpgradeProgress
  {
  }
}
