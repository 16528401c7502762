// Written for this project: no part holds PopupDialogs, the display's message and file prompts that 332's cell
// template controller and 055's spreadsheet actions call. A message that needs no acknowledgement is shown without
// holding up the caller.
using System;
using System.Threading;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display
{
    public static class PopupDialogs
    {
        public static void ShowError(string message, bool requireAcknowledge)
        {
            ShowError(message, string.Empty, requireAcknowledge);
        }

        public static void ShowError(string message, string heading, bool requireAcknowledge)
        {
            Show(message, heading, MessageBoxIcon.Error, requireAcknowledge);
        }

        /// <summary>Shows the exception's message under the given heading.</summary>
        public static void ShowError(Exception exception, string heading, bool requireAcknowledge)
        {
            ShowError(exception.Message, heading, requireAcknowledge);
        }

        public static void WarnAndPromptForOkay(string message, string title, bool requireAcknowledge)
        {
            Show(message, title, MessageBoxIcon.Warning, requireAcknowledge);
        }

        /// <summary>True when the user answers OK.</summary>
        public static bool WarnAndPromptForOkayOrCancel(string message, string title, bool requireAcknowledge)
        {
            return MessageBox.Show(message, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK;
        }

        /// <summary>True when the user answers Yes.</summary>
        public static bool PromptForYesOrNo(string message, string title, bool requireAcknowledgment)
        {
            return MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>The file the user picks to open (filter in the file dialog's form), or null when cancelled.</summary>
        public static string PromptForFileOpen(string fileName, string filter)
        {
            using (var dialog = new OpenFileDialog { FileName = fileName, Filter = filter })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }

        /// <summary>The file the user picks to save to, or null when cancelled.</summary>
        public static string PromptForFileSave(string fileName, string filter)
        {
            using (var dialog = new SaveFileDialog { FileName = fileName, Filter = filter })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }

        private static void Show(string message, string title, MessageBoxIcon icon, bool requireAcknowledge)
        {
            if (requireAcknowledge)
                MessageBox.Show(message, title, MessageBoxButtons.OK, icon);
            else
                ThreadPool.QueueUserWorkItem(_ => MessageBox.Show(message, title, MessageBoxButtons.OK, icon));
        }
    }
}
