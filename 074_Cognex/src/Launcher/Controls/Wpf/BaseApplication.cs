/*
 * WPF application base that runs the subclass's Initialize when the Startup event fires.
 */
using System.Windows;

namespace Cognex.Launcher.Controls.Wpf;

public abstract class BaseApplication : Application
{
    protected abstract void Initialize(object sender, StartupEventArgs e);

    protected BaseApplication()
    {
        Startup += Initialize;
    }
}
