/*
 * Delegate that carries a result string when a configuration window closes.
 */
namespace Cognex.Explorer.Common.Emulator
{
    public delegate void ConfigurationWindowClosedDelegate(string result);
}
