namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
    /// <summary>
    /// Overlay line style constants.
    /// </summary>
    public enum CogLineModeConstants
    {
        /// <summary>
        /// No overlay
        /// </summary>
        None,
        /// <summary>
        /// Vetical overlaid line(s)
        /// </summary>
        VerticalLines,
        /// <summary>
        /// Horizontal overlaid line(s)
        /// </summary>
        HorizontalLines
    }

    /// <summary>
    /// Layout of overlay lines on the live display.
    /// </summary>
    enum CogLiveDisplayLineLayoutConstants
    {
        Horizontal,
        Vertical
    }
}
