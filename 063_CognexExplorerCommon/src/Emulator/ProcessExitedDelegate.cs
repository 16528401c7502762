/*
 * Delegate that reports a process exit code together with its message text.
 */
namespace Cognex.Explorer.Common.Emulator
{
    public delegate void ProcessExitedDelegate(int exitCode, string messages);
}
