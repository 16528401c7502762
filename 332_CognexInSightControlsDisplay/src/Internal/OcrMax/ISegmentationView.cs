/*
 * Lets a presenter build a segmentation settings view as rows of argument controls grouped between
 * GroupStart and GroupEnd calls. It can also enable rows, show messages, and set the
 * external-settings and reset commands.
 */
namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System;
    using Cognex.InSight.Controls.Internal;

    internal interface ISegmentationView
    {
        bool InvokeRequired { get; }

        IAsyncResult BeginInvoke(Delegate method);

        SolmetorDialogResult ShowMessage(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons);

        void Clear();

        void GroupStart(string label);

        void GroupEnd();

        void AddRow(IFunctionArgumentControl control);

        void EnableRow(IFunctionArgumentControl control, bool enable);

        bool EnableExternalSettingsCmd { set; }

        string ExternalSettingsReference { set; }

        bool EnableResetSettingsCmd { set; }
    }
}
