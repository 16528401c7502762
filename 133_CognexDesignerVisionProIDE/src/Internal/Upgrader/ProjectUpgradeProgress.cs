/*
 * Empty type used only as the type argument of the upgrade progress reporters.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    public class ProjectUpgradeProgress
    {
    }

}
