/*
 * Gives names to the integer state ids of the image file tool, which fall in two separate numeric
 * ranges.
 */
namespace Cognex.VisionPro.Interop {

    /// <summary>
    /// The values have gaps, for example nothing at 16896001 or 16896003, so they cannot be walked
    /// by incrementing; compare an int against a member by casting.
    /// </summary>
    public enum CogImageFileToolStateIDs {

        cogImageFileTool_RunStatus = 16896000,

        cogImageFileTool_ToolName = 16896002,

        cogImageFileTool_LastRunRecordEnable = 16896004,

        cogImageFileTool_LastRunRecordDiagEnable = 16896005,

        cogImageFileTool_CurrentRecordEnable = 16896006,

        cogImageFileTool_Operator = 16883714,

        cogImageFileTool_CurrentImageIndex = 16883715,

        cogImageFileTool_NextImageIndex = 16883726,

        cogImageFileTool_ImageIndexIncrement = 16883728,

        cogImageFileTool_InputImage = 16883739,

        cogImageFileTool_OutputImage = 16883775,
    }
}
