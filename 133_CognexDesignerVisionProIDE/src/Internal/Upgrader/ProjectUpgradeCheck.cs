/*
 * Declares an internal class with no members or behavior.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    internal class ProjectUpgradeCheck
    {
    }

}
