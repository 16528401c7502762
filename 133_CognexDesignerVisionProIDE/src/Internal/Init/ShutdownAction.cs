/*
 * Lets the application close unless the environment is in Test mode, where it shows a centered
 * confirmation dialog and cancels the close when that dialog returns false.
 */
using System.ComponentModel;
using System.Composition;
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Internal.Windows;

namespace Cognex.Designer.VisionPro.IDE.Internal.Init
{
    public class ShutdownAction
    {
        private readonly IDevEnvModeProvider m_DevEnvModeProvider;

        [ImportingConstructor]
        public ShutdownAction(IDevEnvModeProvider devEnvModeProvider)
        {
            m_DevEnvModeProvider = devEnvModeProvider;
        }

        /// <summary>
        /// The caller passes the closing event's args, and setting Cancel on them is the only
        /// result this method reports back.
        /// </summary>
        public void Shutdown(CancelEventArgs e)
        {
            if (m_DevEnvModeProvider.Mode == DevEnvMode.Test)
            {
                ApplicationClosingStopTestModeDialog applicationClosingStopTestModeDialog = new ApplicationClosingStopTestModeDialog();
                applicationClosingStopTestModeDialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                // Only a false result sets Cancel; any other result lets the close go ahead.
                if (WindowManager.ShowDialog2(applicationClosingStopTestModeDialog) == false)
                {
                    e.Cancel = true;

                    return;
                }
            }
        }
    }
}
