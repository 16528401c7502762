using System;
using System.Windows;

namespace Cognex.Filmstrip
{
    /// <summary>
    /// Settings the hosting application gives the filmstrip once, before any strip is used: the
    /// folder for temporary files (dragged-in virtual files are written there), the base folder new
    /// filmstrip folders are made in, the main window's handle and the way dialogs are shown.
    /// </summary>
    public static class Environment
    {
        public static string TempPath { get; set; } = System.IO.Path.GetTempPath();

        public static string BaseFolder { get; set; } = System.IO.Path.GetTempPath();

        public static IntPtr MainWindowHandle { get; set; }

        /// <summary>The line break of this platform (the strip's code reads it here).</summary>
        public static string NewLine => System.Environment.NewLine;

        /// <summary>Shows a dialog; without a host's own way it is shown as a plain modal dialog.</summary>
        public static Func<Window, bool?> ShowCenteredDialog { get; set; } = w => w.ShowDialog();
    }
}
