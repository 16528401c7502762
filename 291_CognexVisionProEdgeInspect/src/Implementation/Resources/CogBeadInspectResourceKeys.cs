/*
 * Holds lookup keys for localized message strings. Each field's value is identical to its own
 * name, so a key handed to a localizer such as CogLocalizer.FormatString resolves by that name.
 */
namespace Cognex.VisionPro.EdgeInspect.Implementation.Resources
{
    /// <summary>
    /// Contains keys used to retrieve localized strings.
    /// </summary>
    public class CogBeadInspectResourceKeys
    {
        /// <summary>
        /// Do not instantiate this class.
        /// </summary>
        public CogBeadInspectResourceKeys()
        {
        }

        /// <summary>
        /// These fields are static but not readonly. Any assignment to one would change the key
        /// looked up process-wide.
        /// </summary>
        public static string RkFindInvalidStartCircle = "RkFindInvalidStartCircle";
        public static string RkFindNoEdgePairFound = "RkFindNoEdgePairFound";
        public static string RkBeadWidthOutOfRange = "RkBeadWidthOutOfRange";
        public static string RkTrainTooFewPoints = "RkTrainTooFewPoints";
        public static string RkInvalidSamplingDistance = "RkInvalidSamplingDistance";
        public static string RkImageMismatch = "RkImageMismatch";
        public static string RkInvalidFixedWidth = "RkInvalidFixedWidth";
        /// <summary>
        /// Keys with a numeric suffix follow the pattern of the core keys RkInvalidArgEnum_1 and
        /// RkInvalidArgRange_3, which are formatted with one and three arguments respectively.
        /// </summary>
        public static string RkFixedWidthOutOfRange_2 = "RkFixedWidthOutOfRange_2";
        public static string RkRecomputeTooFewPoints = "RkRecomputeTooFewPoints";
        public static string RkRecomputeNoEdgesFound = "RkRecomputeNoEdgesFound";
        public static string RkInvalidContour = "RkInvalidContour";
        public static string RkInvalidContourWithFewSegments = "RkInvalidContourWithFewSegments";
        public static string RkFindNotRun = "RkFindNotRun";
        /// <summary>
        /// This key has the same two-argument suffix as RkFixedWidthOutOfRange_2.
        /// </summary>
        public static string RkInvalidMaskOrFillEdgeLength_2 = "RkInvalidMaskOrFillEdgeLength_2";
        public static string RkTrainingOutOfBounds = "RkTrainingOutOfBounds";
        public static string RkInvalidCurrentFindResultIndex = "RkInvalidCurrentFindResultIndex";
        public static string RkResultNotComputed = "RkResultNotComputed";
        public static string RkNoEdgesFound = "RkNoEdgesFound";
        /// <summary>
        /// The suffix marks this message as taking one format argument.
        /// </summary>
        public static string RkNoToolResultSaved_1 = "RkNoToolResultSaved_1";
    }
}
