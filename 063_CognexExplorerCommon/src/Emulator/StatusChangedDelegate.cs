/*
 * Delegate that passes a single status message string to its listeners.
 */
namespace Cognex.Explorer.Common.Emulator
{
    public delegate void StatusChangedDelegate(string statusMessage);
}
