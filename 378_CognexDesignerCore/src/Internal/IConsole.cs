namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Where the application's log shows its messages (the IDE's console, the splash screen); the log target of part 223
    /// writes each message to it. Written from NLogTarget's call; no part held it.
    /// </summary>
    public interface IConsole
    {
        void Write(IConsoleMessage consoleMessage);
    }
}
