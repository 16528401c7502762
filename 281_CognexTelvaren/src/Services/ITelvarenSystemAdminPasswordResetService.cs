using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Services
{
    /// <summary>
    /// A service provided by the standard system view to allow resetting the
    /// administrator password back to default.
    /// </summary>
    public interface ITelvarenSystemAdminPasswordResetService
    {
        /// <summary>
        /// Starts the process for resetting the administrator password back to default.
        /// </summary>
        /// <returns>An instance of <see cref="ITelvarenAsyncMethod"/></returns>
        ITelvarenAsyncMethod BeginAdminPasswordReset();
    }
}
