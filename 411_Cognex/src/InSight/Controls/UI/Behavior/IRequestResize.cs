using System.Diagnostics.Contracts;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI.Behavior
{
    /// <summary>
    /// Interface that indicates the underlying dialog may request a behavior-defined
    /// "resize" operation.  It's up to the behavior to determine how to honor that
    /// request - for example whether to shrink the dialog to content, or to make the
    /// user interface larger to compensate for detected user interactions, such as
    /// size-requiring text entry.
    /// </summary>
    public interface IRequestResize
    {
        /// <summary>
        /// The behavior decides how to honor the returned request.
        /// </summary>
        ResizeRequest GetResizeRequest();
    }
}
