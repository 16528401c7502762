using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Services
{
    /// <summary>
    /// A service provided by the standard system view to allow resetting the
    /// system back to factory defaults.
    /// </summary>
    public interface ITelvarenSystemResetToDefaultService
    {
        /// <summary>
        /// Starts the process for resetting the system back to factory defaults.
        /// </summary>
        /// <returns>An instance of <see cref="ITelvarenAsyncMethod"/></returns>
        ITelvarenAsyncMethod BeginResetToDefaults();
    }
}
