/*
 * Exposes the main window's native handle, reading it from WindowUtils on every access.
 */
using Cognex.Designer.UI.Utils;
using Cognex.Explorer.Integration;
using System;
using System.Composition;
namespace Cognex.Designer.InSight.Shell;
[Export(typeof(IMainWindowProvider))]
[Shared]
internal class MainWindowProvider : IMainWindowProvider
{
    public nint MainWindowHandle
    {
        get
        {
            return WindowUtils.MainWindowHandle;
        }
    }
}
