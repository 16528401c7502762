/*
 * Runs the script editor window as a single-threaded WinForms application and passes any unhandled
 * UI-thread exception to ErrorHelper for logging.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Cognex.VisionPro.ScriptEditor.CSharp
{
    /// <summary>
    /// Main entry point for command-line version of this program.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Main.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Subscribed before Run so UI-thread exceptions from the start are logged instead of
            // shown in the default error dialog.
            Application.ThreadException += Application_ThreadException;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Editor());
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ErrorHelper.LogError(e.Exception);
        }
    }
}
