/*
 * Adds a BeginUpdate overload with a flag for preserving connection settings; the single-argument
 * BeginUpdate is still inherited.
 */
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Services
{
    /// <summary>
    /// Extended firmware update service.
    /// </summary>
    public interface ITelvarenSystemFirmwareUpdateServiceEx : ITelvarenSystemFirmwareUpdateService
    {
        ITelvarenAsyncMethod BeginUpdate(string directoryLocation, bool preserveConnectionSettings);
    }
}
