using Cognex.Telvaren.Platform;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// Monitor the user's activity
    /// </summary>
    public sealed class DefaultUserActivityMonitorService : IUserActivityMonitorService
    {
        private readonly IHardwareService _hardwareService;

        /// <summary>
        /// User Activity Monitor Constructor
        /// </summary>
        /// <param name="hardwareService">The hardware service whose power state is reset.</param>
        public DefaultUserActivityMonitorService(IHardwareService hardwareService)
        {
            // No null check is made here; a null service only fails later, when
            // UserActivityOccurred is called.
            _hardwareService = hardwareService;
        }

        /// <summary>
        /// User Activity Occurred Event Handler
        /// 
        /// Reset the hardware power state
        /// </summary>
        public void UserActivityOccurred()
        {
            // Any user activity resets the hardware power state.
            _hardwareService.ResetPowerState();
        }
    }
}
