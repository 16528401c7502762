using Cognex.Telvaren.Platform;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// This is an implementation of IUserActivityMonitorService interface which pushes inactivity triggers on CF platform down to the hardware layer. 
    /// </summary>
    public sealed class DefaultUserActivityMonitorService : IUserActivityMonitorService
    {
        private readonly IHardwareService _hardwareService;
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultUserActivityMonitorService"/> class.
        /// </summary>
        /// <param name="hardwareService">The hardware service.</param>
        public DefaultUserActivityMonitorService(IHardwareService hardwareService)
        {
            // Stored as given; UserActivityOccurred calls it directly, so a null service fails
            // only when activity is reported.
            _hardwareService = hardwareService;
        }

        /// <summary>
        /// Method to be called on user activity. This causes the many idle triggers on CF to be reset based on user interaction.
        /// </summary>
        public void UserActivityOccurred()
        {
            // Every call resets the power state, so a burst of input events produces one reset
            // each.
            _hardwareService.ResetPowerState();
        }
    }
}
