namespace Cognex.Explorer.InSight.Internal
{
    /// <summary>
    /// Emulator color support enumeration.
    /// </summary>
    public enum EmulatorColorSupport
    {
        /// <summary>
        /// Grayscale support.
        /// </summary>
        Grayscale,

        /// <summary>
        /// Color support.
        /// </summary>
        Color
    }
}
