// Stands in for the explorer integration library's main window contract (see the project file).

namespace Cognex.Explorer.Integration
{
    /// <summary>
    /// Gives the host's main window handle to plug-ins that own windows of their own.
    /// </summary>
    public interface IMainWindowProvider
    {
        nint MainWindowHandle { get; }
    }
}
