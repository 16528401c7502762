using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// Passes the tool tip of a control on to its child controls, from the tool tips of the nearest edit control that holds it.
    /// </summary>
    internal static class ControlExtensions
    {
        /// <summary>
        /// Finds the nearest edit control above the control and sets the control's tool tip on each child
        /// (an empty one while the control is disabled). Without such an editor nothing changes.
        /// </summary>
        internal static void PropagateTooltip(this Control control)
        {
            ToolTip tipProvider = FindToolTipProvider(control.Parent);
            if (tipProvider != null)
            {
                string toolTip = control.Enabled ? tipProvider.GetToolTip(control) : "";
                RecursiveSetToolTip(tipProvider, control, toolTip);
            }
        }

        private static void RecursiveSetToolTip(ToolTip tipProvider, Control parent, string toolTip)
        {
            foreach (Control child in parent.Controls)
            {
                if (tipProvider.GetToolTip(child) != toolTip)
                {
                    tipProvider.SetToolTip(child, toolTip);
                    RecursiveSetToolTip(tipProvider, child, toolTip);
                }
            }
        }

        private static ToolTip FindToolTipProvider(Control parent)
        {
            for (; parent != null; parent = parent.Parent)
            {
                EditControlBase editor = parent as EditControlBase;
                if (editor != null)
                    return editor.mToolTips;
            }
            return null;
        }
    }
}
