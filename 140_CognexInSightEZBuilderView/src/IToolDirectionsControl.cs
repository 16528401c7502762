/*
 * Shows or hides directions for the tool manager it is given, within an EasyBuilder system.
 */
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView
{
    public interface IToolDirectionsControl
    {
        EasyBuilderSystem EZSystem { get; set; }
        IEasyBuilderToolMgr ToolManager { get; set; }

        void ShowDirections();
        void HideDirections();
    }
}
