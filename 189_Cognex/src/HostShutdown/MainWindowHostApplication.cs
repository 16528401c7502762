/*
 * Closes the WPF main window once host shutdown completes; the class is exported as the shared
 * host application, and a main window that is not a MainWindow is left alone.
 */
using System.Composition;
using System.Windows;

using Cognex.Designer;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.IDE.Internal;

namespace HostShutdown
{
  [Export(typeof(IHostApplication))]
  [Shared]
  internal class MainWindowHostApplication : IdeHostApplicationBase
  {
    protected override void OnShutdownComplete()
    {
      MainWindow mw = Application.Current.MainWindow as MainWindow;
      // IsClosing is set before Close, so a later call skips a window already closing.
      if (null != mw && !mw.IsClosing)
      {
        mw.IsClosing = true;
        Application.Current.MainWindow.Close();
      }
    }
  }
}
