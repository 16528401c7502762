using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Specifies relationship between the input image and part the tool is searching for.
    /// The tool will be either RoughSearching or RefineStartPose mode.
    /// </summary>
    public enum Cog3DAlignRunModeConstants
    {

        /// <summary>
        /// Search a trained object in an image.
        /// </summary>
        SearchImage = 0,

        /// <summary>
        /// Find the precise pose of part in which the approximate pose has already been detected.
        /// </summary>
        RefineStartPose = 1,
    }
}
