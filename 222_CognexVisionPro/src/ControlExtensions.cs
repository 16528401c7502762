namespace Cognex.VisionPro {
    using System.Windows.Forms;

    /// <summary>
    /// ControlExtensions provides API to Propagate Tooltips to Child Controls
    /// </summary>
    internal static class ControlExtensions {
        /// <summary>
        /// PropagateTooltip traverses up hierarchy to find tooltip provider and set child tooltips
        /// </summary>
        /// <param name="control">Child to propagate tooltip to</param>
        internal static void PropagateTooltip(this Control control) {
            // The search starts at the parent, and the nearest editor ancestor wins. Without one,
            // nothing changes.
            var tipProvider = FindToolTipProvider(control.Parent);
            if (tipProvider != null) {
                // Disabled controls pass empty text, which clears the tooltip on every descendant
                // instead of copying the control's own tip.
                var toolTip = control.Enabled ? tipProvider.GetToolTip(control) : "";
                RecursiveSetToolTip(tipProvider, control, toolTip);
            }
        }
        private static void RecursiveSetToolTip(ToolTip tipProvider, Control parent, string toolTip) {
            foreach (Control control in parent.Controls) {
                // If tooltip is same stop the recursion
                if (tipProvider.GetToolTip(control) != toolTip) {
                    tipProvider.SetToolTip(control, toolTip);
                    // Descent happens only below a child whose tip changed, so a child already
                    // holding the text keeps its descendants untouched.
                    RecursiveSetToolTip(tipProvider, control, toolTip);
                }
            }
        }
        private static ToolTip FindToolTipProvider(Control parent) {
            if (parent == null) {
                return null;
            }
            if (parent is CogEditControlBaseV2 asEditControl) {
                return asEditControl.mToolTips;
            }
            return FindToolTipProvider(parent.Parent);
        }
    }
}
