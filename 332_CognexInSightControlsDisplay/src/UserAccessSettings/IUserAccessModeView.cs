using Cognex.InSight.Controls.Internal;

namespace Cognex.InSight.Controls.Display.UserAccessSettings
{
    /// <summary>
    /// Contract for the screen that switches user access mode and may need a restart.
    /// </summary>
    interface IUserAccessModeView
    {
        bool ModeEnabled { set; }
        /// <summary>
        /// Returns the user's choice so the caller can act on it.
        /// </summary>
        SolmetorDialogResult ShowMessageBox(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons);
        void SetMode(UserAccessMode mode);

        bool WaitCursor { set; }

        /// <summary>
        /// Show the dialog where user can change the time.
        /// </summary>
        void ShowDateTimeDialog();

        string RestartMessage { set; }

    }
}
