using System.Diagnostics.Contracts;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI.Behavior
{
    /// <summary>
    /// DialogStateBehavior - specifies how the dialog's prior states will be preserved and restored.
    /// </summary>
    public enum DialogStateBehavior
    {
        /// <summary>
        /// SizeAndLocation is 3, equal to Size (1) combined with Location (2).
        /// </summary>
        Default = 0,
        Size = 1,
        Location = 2,
        SizeAndLocation = 3,
        None = 4,
        OptionalSettings = 5,
        /// <summary>
        /// Size and location, and whether the dialog was maximized.
        /// </summary>
        LocationSizeAndDialogState = 6,
    }
}
