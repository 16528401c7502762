/*
 * Declares a delegate for events that act on one EasyBuilderTool.
 */
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.ContextPane {
    public delegate void ToolAction(object sender, EasyBuilderTool tool);
}
