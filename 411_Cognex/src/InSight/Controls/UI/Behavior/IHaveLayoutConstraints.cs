using System.Diagnostics.Contracts;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI.Behavior
{
    /// <summary>
    /// Add embedded layout constraints to a control.
    /// </summary>
    public interface IHaveLayoutConstraints
    {
        /// <summary>
        /// Returns the layout constraints embedded in the control.
        /// </summary>
        LayoutConstraints GetLayoutConstraints();
    }
}
