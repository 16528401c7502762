/*
 * Brings another process's main window to the foreground. When NativeMethods.IsIconic reports that
 * window as minimized, it instead shows only a localized already-running info box and leaves the
 * window as it is.
 */
using System.Diagnostics;
using Iceberg.Localization;
using Iceberg.UserControls.MessageBoxes;

namespace Iceberg.Utils
{
    public static class ProcessExtensions
    {
        public static void BringToFront(this Process process)
        {
            var handle = process.MainWindowHandle;
            if (NativeMethods.IsIconic(handle))
            {
                var title = LocalizationManager.Translate("ApplicationAlreadyRunning");
                var description = LocalizationManager.Translate("AnotherInstanceIsAlreadyRunning");

                InfoBox.Show(title, description);
                return;
            }

            NativeMethods.SetForegroundWindow(handle);
        }
    }
}
