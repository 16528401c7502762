namespace Cognex.Telvaren.Platform
{
    /// <summary>
    /// Its one method carries the same description as IHardwareService.ResetPowerState.
    /// </summary>
    public interface IUserActivityMonitorService
    {
        /// <summary>
        /// This method is to be called by any code wishing to prevent a display timeout (i.e. when the display goes black).
        /// No longer used by CE, but still valid for Desktop.
        /// </summary>
        void UserActivityOccurred();
    }
}
