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
        /// <summary>
        /// The dialog keeps the state of its own elements; with IgnoreApplicationSettings (the property
        /// sheets combine the two) no size or location is restored from or saved to the settings.
        /// </summary>
        InternalElements = 8,
        IgnoreApplicationSettings = 16,
    }
}
