using System.Windows;
using Cognex.Designer;
using Cognex.Designer.VisionPro.IDE.Internal;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.IDE;

namespace MainWindowShutdown
{
    /// <summary>
    /// Entry point for host application customization
    /// by implementing IHostApplication interface
    /// activation of this class overrides the default host app
    /// </summary>
    [Export(typeof(IHostApplication))]
    [Shared]
    class MainWindowShutdownHost : IdeHostApplicationBase
    {
        /// <summary>
        /// when called the Designer has definitely finished running
        /// but not shut itself down yet.
        /// in here you can do whatever extra clean up you need to carry
        /// out before the designer shuts down in some way.
        /// </summary>
        protected override void OnShutdownComplete()
        {
            // Application.Current.MainWindow is only a Window, so the type test keeps this hook
            // from acting when the main window is missing or is some other window type.
            bool mainWindowAvailable = Application.Current.MainWindow is MainWindow;
            if (mainWindowAvailable)
            {
                // The second cast repeats the check above; the null test still guards it.
                MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                // Skipping when IsClosing is already set keeps a normal close from being started a
                // second time.
                if (mainWindow != null && !mainWindow.IsClosing)
                {
                    // This is in case we stop debugging without closing the Designer.
                    // This can cause ProjectAccess to think that a project is loaded 
                    // when it shouldn't be, and eventually cause the Designer to freeze
                    mainWindow.IsClosing = true;

                    // force exit in case some application is not closing (dll referencing etc.)
                    Application.Current.MainWindow.Close();
                }
            }
        }
    }
}
