/*
 * Holds no state or behavior; constructing it does nothing.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
  internal class ProjectUpgradeCheck
  {
    public ProjectUpgradeCheck()
    {
    }
  }
}
