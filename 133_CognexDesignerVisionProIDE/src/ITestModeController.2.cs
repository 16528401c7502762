using System;

namespace Cognex.Designer.VisionPro.IDE
{
    /// <summary>
    /// Provides methods for test mode
    /// </summary>
    public interface ITestModeController
    {
        /// <summary>
        /// This event is raised on test mode stopped
        /// </summary>
        event EventHandler TestModeStopped;

        /// <summary>
        /// Starts test mode.
        /// </summary>
        void StartTestMode();

        /// <summary>
        /// Stops test mode.
        /// </summary>
        void StopTestMode(bool forceStop = false);
    }
}
