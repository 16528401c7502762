/*
 * Decides whether the application may close. In Offline mode it returns without asking. In any
 * other mode it shows a centered confirmation dialog and cancels the close when the user declines.
 */
using System.ComponentModel;
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Sequences;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.Init
{
    public class ShutdownAction
    {
        private readonly IDevEnvModeProvider _devEnvModeProvider;

        [System.Composition.ImportingConstructor]
        public ShutdownAction(IDevEnvModeProvider devEnvModeProvider)
        {
            _devEnvModeProvider = devEnvModeProvider;
        }

        public void Shutdown(System.ComponentModel.CancelEventArgs e)
        {
            // In Offline mode there is nothing to confirm, so the close goes ahead.
            if (_devEnvModeProvider.Mode == DevEnvMode.Offline)
                return;

            var dialog = new ApplicationClosingStopTestModeDialog
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };

            var result = WindowManager.ShowDialog2(dialog);

            // Only a result equal to false cancels. Any other result leaves e.Cancel as it was.
            if (result == false)
                e.Cancel = true;
        }
    }
}
