namespace Cognex.VisionView.Platform.Services
{
    //------------------------------------------------------------------
    // DISPLAY_RESOLUTION_CONFIRMATION
    //------------------------------------------------------------------
    public enum DISPLAY_RESOLUTION_CONFIRMATION
    {
        CONFIRM = 0,    // requested resolution confirmed by user
        REJECT = 1,     // requested resolution rejected by user
        TIMEOUT = 2     // the user did not respond; timeout
    };

    /// <summary>
    /// Changes the display resolution and waits for the user to confirm, reject or time out.
    /// </summary>
    public interface IDisplayResolutionService
    {
        /// <summary>
        /// Returns a list of available resolutions formatted as :
        /// {width}x{height} FPS # DEPTH #
        /// </summary>
        /// <returns>The current set of display resolutions</returns>
        string[] GetDisplayResolutions();
        /// <summary>
        /// The string must be one of the values from GetDisplayResolutions; timeout bounds how long
        /// the user has to confirm.
        /// </summary>
        void SetDisplayResolution(string displayResolution, int timeout);
        string GetCurrentDisplayResolution();
        /// <summary>
        /// Resolution to go back to when a change is rejected or times out.
        /// </summary>
        string GetFallbackDisplayResolution();
        /// <summary>
        /// Reports the user's answer to a pending change made by SetDisplayResolution.
        /// </summary>
        void UserAckDisplayResChange(DISPLAY_RESOLUTION_CONFIRMATION confirmType);
    }
}
