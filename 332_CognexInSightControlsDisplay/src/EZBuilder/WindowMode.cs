namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Defines how windowing is performed by the Snippet monitor tool
    /// </summary>
    public enum WindowMode
    {
        /// <summary>
        /// Binning is performed using solmetorWindow
        /// </summary>
        Binning,

        /// <summary>
        /// Digital Zoom is performed using solmetorWindow
        /// </summary>
        DigitalZoom
    }
}
