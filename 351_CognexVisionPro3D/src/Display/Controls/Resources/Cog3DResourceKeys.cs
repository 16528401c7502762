namespace Cognex.VisionPro3D.Display.Controls.Resources
{
    /// <summary>
    /// Public string constants to facilitate dictionary lookups from resource dictionaries.
    /// </summary>
    public class Cog3DResourceKeys
    {
        /// <summary>
        /// Key for the Fit View button (used with FindResource, TryFindResource)
        /// </summary>
        public const string RkFitView = "RkFitView";
        /// <summary>
        /// Key for the Reset View button (used with FindResource, TryFindResource)
        /// </summary>
        public const string RkResetView = "RkResetView";
        /// <summary>
        /// Key for the Save As Image button (used with FindResource, TryFindResource)
        /// </summary>
        public const string RkSaveAsImage = "RkSaveAsImage";
        /// <summary>
        /// Key for the Display Mode button (used with FindResource, TryFindResource)
        /// </summary>
        public const string RkDisplayMode = "RkDisplayMode";
        /// <summary>
        /// Key for the Display Mode Surface button (used with FindResource, TryFindResource)
        /// </summary>
        public const string RkDisplayMode_Surface = "RkDisplayMode_Surface";
        /// <summary>
        /// Key for the Display Mode Vertices button (used with FindResource, TryFindResource)
        /// </summary>
        public const string RkDisplayMode_Vertices = "RkDisplayMode_Vertices";
    }
}
