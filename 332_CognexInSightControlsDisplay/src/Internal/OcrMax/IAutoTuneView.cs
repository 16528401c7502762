namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System.Windows.Forms;
    using Cognex.InSight.Controls.Internal;

    /// <summary>
    /// Interface for the main Auto Tune form.
    /// </summary>
    /// <remarks>
    /// The Auto Tune view is a dialog box composed of several tabbed controls.
    /// </remarks>
    internal interface IAutoTuneView
    {
        /// <summary>
        /// Returns the user's choice so the caller can branch on it.
        /// </summary>
        SolmetorDialogResult ShowMessageBox(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons);

        bool WaitCursor { set; }

        /// <summary>
        /// Shows the dialog so that the user cannot work in the Auto Tune view while it is open.
        /// </summary>
        void ShowExclusiveDialog(Form dialog);

        // Local control states.
        bool EnableFileControls { set; }

        /// <summary>
        /// Enables or disables the Auto Tune controls separately from the file controls, so one
        /// group can stay usable while the other is locked.
        /// </summary>
        bool EnableAutoTuneControls { set; }
    }
}
