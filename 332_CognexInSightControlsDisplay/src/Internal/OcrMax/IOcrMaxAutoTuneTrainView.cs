/*
 * Gives the auto-tune training presenter ways to show message boxes, a modal dialog, and a
 * progress dialog running a ProgressThread, and to toggle the wait cursor.
 */
namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System.Windows.Forms;
    using Cognex.InSight.Controls.Internal;

    internal interface IOcrMaxAutoTuneTrainView
    {
        SolmetorDialogResult ShowMessageBox(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons);

        DialogResult ShowProgressDialog(ProgressThread thread);

        void ShowModalDialog(Form dialog);

        bool WaitCursor { set; }
    }
}
