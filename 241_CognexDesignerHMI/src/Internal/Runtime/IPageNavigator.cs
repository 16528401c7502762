/*
 * Shows and closes pages by name, optionally with position overrides and an overlay flag that
 * defaults to false.
 */
namespace Cognex.Designer.HMI.Internal.Runtime
{
    public interface IPageNavigator
    {
        void ClosePage(string pageName);
        void ShowPage(string pageName);
        void ShowPage(string pageName, double xOverride, double yOverride, bool isOverlay = false);
    }
}
