namespace Cognex.ProfileDisplay
{
    /// <summary>
    /// Enum representing the different color modes for profile rendering.
    /// </summary>
    public enum ProfileColorMode
    {
        /// <summary>
        /// Default colours; Saturation is the alternative rendering mode.
        /// </summary>
        Default,
        Saturation
    }
}
