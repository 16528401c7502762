using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI.Behavior
{
    /// <summary>
    /// Interface for the -Bounds Verification activity.
    /// </summary>
    public interface IProvideControlsForTextBoundsVerification
    {
        /// <summary>
        /// Returns the controls whose text should be checked against their bounds.
        /// </summary>
        IEnumerable<Control> GetControlsForTextBoundsVerification();
    }
}
