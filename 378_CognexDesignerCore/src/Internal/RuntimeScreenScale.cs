namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// The scaling of the screen at runtime.
    /// </summary>
    public enum RuntimeScreenScale
    {
        /// <summary>
        /// Explicit values keep each member's number fixed if members are reordered.
        /// </summary>
        None = 0,
        Stretch = 1,
        Fit = 2
    }
}
