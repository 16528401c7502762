/*
 * Lets a presenter push auto-tune settings into a view: the candidate count, the parameter steps,
 * and the auto-save file name with its length limit. It can also marshal calls onto the view's UI
 * thread and show message boxes or dialogs.
 */
namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System;
    using System.Windows.Forms;
    using Cognex.InSight.Controls.Internal;

    internal interface IOcrMaxAutoTuneSettingsView
    {
        int MaximumCandidateCount { set; }

        int ParameterSteps { set; }

        string AutoSaveFileName { set; }

        int MaxAutoSaveFileNameLength { set; }

        bool InvokeRequired { get; }

        IAsyncResult BeginInvoke(Delegate method);

        SolmetorDialogResult ShowMessageBox(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons);

        void ShowDialog(Form dialog);
    }
}
