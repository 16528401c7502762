/*
 * Handles navigator view menu picks by switching to the named view.
 */
namespace Cognex.InSight.Controls.Display
{
    interface ISolmetorNavigatorViewMenuHandler
    {
        void SetView(string view);
    }
}
